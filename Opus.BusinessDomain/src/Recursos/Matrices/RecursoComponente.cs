using System;
using Jalrerex.Container;
using Opus.BusinessDomain.Services;
using Jalrerex.Commons.Data;
using Jalrerex.Commons.Data.Atributos;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using JalreRex.Commons.Rounding;

namespace Opus.BusinessDomain.Recursos.Matrices
{
	/// <summary>
	/// Representa un recurso de precio unitario con sus elementos comunes
	/// </summary>
	public class RecursoComponente : Aduable, IRecursoComponente, IRecursoCalculaCantidad, IComponenteDeProgramable
	{

		private MatrizDeRecursos matriz;

		private Recurso recurso;

		private RecursoComponentePorcentaje componentePorcentaje;

		private decimal costo;

		private string expresionCantidad;

		private Opus.BusinessDomain.Propuesta.CalculosDecimalesInfo calculoDecimalesInfo;

		public RecursoComponente()
			: base()
		{

		}

		/// <summary>
		/// Es la clase asociada a la columna IDParent de la 
		/// entidad RecursoComponente, que representa a la
		/// matriz del recurso.
		/// </summary>
		public RecursoComponente(MatrizDeRecursos matriz)
			: this()
		{
			this.matriz = matriz;
		}

		#region Propiedades que corresponden a la entidad de mapeo

		#region Plano
		/// <summary>
		/// Propiedad que identifica a la clase de forma única
		/// en la base de datos.
		/// </summary>
		public virtual int Oid { get; set; }

		/// <summary>
		/// Propiedad que define la matriz de recursos a la que pertenece el componente
		/// </summary>
		[ReportableAttribute(false)]
		public virtual MatrizDeRecursos Matriz
		{
			get { return matriz; }
			set
			{
				matriz = value;
			}
		}

		/// <summary>
		/// Propiedad que define el indice del recurso componente
		/// respecto a su matriz de recursos
		/// </summary>
		public virtual int Indice { get; set; }

		/// <summary>
		/// Propiedad que define el indice del recurso componente
		/// con base al indice de la matriz compuesta
		/// </summary>
		[ReportableAttribute(false)]
		public virtual int IndiceTotal { get; set; }

		/// <summary>
		/// Propiedad que define el codigo del recurso que utiliza el componente
		/// </summary>
		public virtual Recurso Recurso
		{
			get
			{
				return recurso;
			}
			set
			{
				// The resource can be assigned only once. Later assignments are silently ignored
				// while a resource is already set.
				if (recurso == null)
				{
					AsignaRecursoComponente(value);
				}
			}
		}

		public virtual RecursoMaterial RecursoMaterial { get { return Recurso as RecursoMaterial; } }

		public virtual RecursoEquipo RecursoEquipo { get { return Recurso as RecursoEquipo; } }

		public virtual RecursoManoDeObra RecursoManoDeObra { get { return Recurso as RecursoManoDeObra; } }

		public virtual CostoHorario RecursoCostoHorario { get { return Recurso as CostoHorario; } }
		/// <summary>
		/// Indica si el recurso <see cref="Recurso"/> ingresó como rendimiento
		/// de la actividad.
		/// </summary>
		public virtual bool DefineRendimientoActividad { get; set; }

		/// <summary>
		/// Bandera que indica que el recurso componente se excluye  del calculo de importes y los porcentajes
		/// </summary>
		[ReportableAttribute(false)]
		public virtual bool ExcluirDelCalculoDePorcentajes { get; set; }

		/// <summary>
		/// Representa el porcentaje del importe del recurso comparado con el total de la matriz
		/// </summary>
		public virtual decimal PorcentajeParticipacion
		{
			get
			{
				// A zero matrix total returns zero instead of dividing by zero.
				if (this.Matriz.Total == decimal.Zero)
				{
					return decimal.Zero;
				}
				// Both totals are rounded to the cost precision before dividing, and the quotient
				// is then rounded to the percentage precision. With 2 cost decimals and 2
				// percentage decimals, a total of 12.345 over a matrix total of 100.004 becomes
				// 12.35 / 100.00 * 100 = 12.35.
				return Math.Round(Math.Round(this.Total, (int)decInfo.Costos) / Math.Round(this.Matriz.Total, (int)decInfo.Costos) * 100.00m, (int)decInfo.Porcentajes);
			}
		}

		/// <summary>
		/// Representa el resultado de: Cantidad del RecursoComponente * Costo del RecursoComponente
		/// </summary>
		public virtual decimal Total { get; set; }

		/// <summary>
		/// Representa el total en moneda Nacional de: Cantidad del RecursoComponente * CostoMonedaNacional del RecursoComponente
		/// </summary>
		public virtual decimal TotalMonedaNacional { get; set; }

		/// <summary>
		/// Representa el total en moneda Extranjera de: Cantidad del RecursoComponente * CostoMonedaExtranjera del RecursoComponente
		/// </summary>
		public virtual decimal TotalMonedaExtranjera { get; set; }

		/// <summary>
		/// Representa el resultado del costo del recurso en el contexto en que es usado
		/// </summary>
		public virtual decimal Costo
		{
			get { return costo; }
			set
			{
				if (costo != value)
				{
					this.costo = value;
				}
			}
		}

		/// <summary>
		/// Representa el resultado del costo del recurso en el contexto en que es usado en Moneda Nacional
		/// </summary>
		public virtual decimal CostoMonedaNacional { get; set; }

		/// <summary>
		/// Representa el resultado del costo del recurso en el contexto en que es usado en Moneda Extranjera
		/// </summary>
		public virtual decimal CostoMonedaExtranjera { get; set; }

		public virtual string Referencia { get; set; }

		/// <summary>
		/// Propiedad opcional utilizada para definir el rendimiento de un recurso.
		/// </summary>
		public virtual decimal Rendimiento { get; set; }

		/// <summary>
		/// Propiedad opcional utilizada para definir la cantidad de elementos previa a la cantidad,
		/// por ejemplo para kilogramos sería útil para definir cantidad de varillas, para N cantidad de varillas
		/// se obtiene N cantidad de kg
		/// </summary>
		public virtual decimal NoElementos { get; set; }

		/// <summary>
		/// Representa la cantidad de "recurso" que es requerida por la actividad o concepto
		/// </summary>
		public virtual decimal Cantidad { get; protected set; }

		/// <summary>
		/// Campo que representa el valor del campo Largo, parte del generador de cantidades del recurso
		/// </summary>
		public virtual string Largo { get; set; }

		/// <summary>
		/// Campo que representa el valor del campo Ancho, parte del generador de cantidades del recurso
		/// </summary>
		public virtual string Ancho { get; set; }

		/// <summary>
		/// Campo que representa el valor del campo Alto, parte del generador de cantidades del recurso
		/// </summary>
		public virtual string Alto { get; set; }

		/// <summary>
		/// Campo que representa el valor del campo Piezas, parte del generador de cantidades del recurso
		/// </summary>
		public virtual int Piezas { get; set; }

		public virtual bool FijarCostospp4439 { get; set; }

		public virtual void EstablecerLargo(string expresion)
		{
		}

		/// <summary>
		/// Campo que representa si los valores de los campos generadores de cantidades son provenientes del BC
		/// </summary>
		[ReportableAttribute(false)]
		public virtual bool ColNumerosGeneradores { get; set; }

		/// <summary>
		/// Propiedad que representa la expresión con la cual se calcula la cantidad del insumo,
		/// esta no debería de evaluarse dentro de la entidad sino por servicios externos
		/// </summary>
		public virtual string ExpresionCantidad
		{
			get
			{
				// When no expression was stored but a quantity exists, the quantity text stands in
				// for the expression. An empty expression with zero quantity returns the stored
				// value unchanged.
				if (string.IsNullOrEmpty(expresionCantidad) && this.Cantidad != decimal.Zero)
				{
					return this.Cantidad.ToString();
				}
				return expresionCantidad;
			}
			set
			{
				// The quantity is evaluated before the expression is stored, so Cantidad always
				// reflects the last expression assigned. If no evaluator resolves, the quantity
				// becomes zero.
				this.Cantidad = EvaluaExpresion(value);
				expresionCantidad = value;
			}
		}

		/// <summary>
		/// Propiedad que representa la expresión con la cual se calcula la cantidad del insumo utilizada
		/// en los campos generadores
		/// </summary>
		public virtual string ExpresionCantidadGeneradores { get; set; }

		#endregion

		[ReportableAttribute(false)]
		public virtual RecursoComponentePorcentaje ComponentePorcentaje
		{
			get
			{
				// The percentage helper is created lazily and only for percentage resources. For
				// any other resource this returns null.
				if (EsComponentePorcentaje && this.componentePorcentaje == null) this.componentePorcentaje = new RecursoComponentePorcentaje(this);
				return this.componentePorcentaje;
			}
		}

		protected internal virtual bool EsComponentePorcentaje
		{
			get
			{
				return this.Recurso != null && this.Recurso.EsPorcentaje;
			}
		}
		#endregion

		#region Métodos
		public virtual decimal EvaluaExpresion(string expresion)
		{
			// The evaluator is resolved from the container on every call. If none is registered,
			// the result is zero.
			var evaluador = IocContainer.Instance.GetContainer().Resolve<ISimpleExpressionEvaluator>();
			if (evaluador != null)
			{
				return evaluador.EvaluaExpresion(expresion);
			}
			return decimal.Zero;
		}

		public virtual void CalculaTotales(RecalculoInfo recalculoInfo, bool recalcularHijos)
		{
			// Decimal settings are required because every total below is rounded with them.
			if (recalculoInfo.DecimalesInfo == null)
			{
				throw new ArgumentNullException("No se ha proporcionado la información de recalculo.");
			}

			if (this.Recurso != null)
			{
				// When the flag is set, the stored costs are kept and only the totals are
				// recomputed from them.
				if (!FijarCostospp4439)
				{
					CalculaCostoComponente(recalculoInfo, recalcularHijos);
				}

				var decimales = recalculoInfo.DecimalesInfo;
				// All three totals use the cost precision, even though each factor is first
				// rounded to its own precision in CalcularTotal.
				this.Total = CalcularTotal(Costo, Cantidad, decimales).Precision((int)decimales.Costos);
				this.TotalMonedaNacional = CalcularTotal(CostoMonedaNacional, Cantidad, decimales).Precision((int)decimales.Costos);
				this.TotalMonedaExtranjera = CalcularTotal(CostoMonedaExtranjera, Cantidad, decimales).Precision((int)decimales.Costos);
				return;
			}

			// A line with no resource contributes nothing, so all of its totals are reset to zero.
			this.Total = decimal.Zero;
			this.TotalMonedaNacional = decimal.Zero;
			this.TotalMonedaExtranjera = decimal.Zero;
		}

		public override string ToString()
		{
			if (this.Recurso != null)
			{
				return this.Recurso.Clave;
			}
			return base.ToString();
		}
		/// <summary>
		/// Metodo que limpia los valores de generadores
		/// </summary>
		public virtual void ClearValoresGeneradores()
		{
			ColNumerosGeneradores = false;
			Alto = null;
			Ancho = null;
			Largo = null;
			Piezas = 0;
			// Only material resources carry generator formula state, so only they have their
			// formula flag cleared.
			if (Recurso != null && Recurso.Tipo == TipoDeRecurso.Material)
			{
				ExpresionCantidadGeneradores = null;
				((RecursoMaterial)Recurso).CantidadGeneradaPorFormula = false;
			}
		}

		public virtual decimal CalcularCantidad(decimal total)
		{
			// With zero cost the total is cleared and the current quantity is kept, which avoids a
			// division by zero. The argument is never used; the quantity comes from the stored
			// Total.
			if (costo == decimal.Zero)
			{
				this.Total = decimal.Zero;
				return Cantidad;
			}
			return this.Total / this.Costo;
		}

		public virtual void CambioPeso(decimal peso)
		{
			this.recurso.Peso = peso;
		}


		#endregion

		#region Métodos protegidos

		protected virtual void AsignaRecursoComponente(Recurso unRecurso)
		{
			recurso = unRecurso;
		}

		/// <summary>
		/// Método que calcula y actualiza los costos del componente del recurso utilizado
		/// en la matriz de recursos
		/// </summary>
		protected virtual void CalculaCostoComponente(RecalculoInfo recalculoInfo, bool recalcularHijos)
		{
			if (recalcularHijos)
			{
				// When requested, the child resource is recalculated first so that the costs read
				// below are current.
				this.Recurso.RecalculaCostos(recalculoInfo, true);
			}

			// Percentage resources take their cost from the parent matrix totals instead of from
			// the resource's unit cost.
			this.CostoMonedaNacional = (this.Recurso.EsPorcentaje?this.ComponentePorcentaje.CalculaCostoMn(recalculoInfo):this.Recurso.CostoUnitarioMn);
			this.CostoMonedaExtranjera = (this.Recurso.EsPorcentaje ? this.ComponentePorcentaje.CalculaCostoMe(recalculoInfo) : this.Recurso.CostoUnitarioMe);
			this.Costo = this.Recurso.EsPorcentaje?this.ComponentePorcentaje.CalculaCosto(recalculoInfo):this.Recurso.CostoUnitario;
		}
		#endregion

		#region Métodos Privados

		private Opus.BusinessDomain.Propuesta.CalculosDecimalesInfo decInfo
		{
			// The decimal settings are cached on first use and fetched from the shared singleton.
			get { return calculoDecimalesInfo = calculoDecimalesInfo ?? Opus.BusinessDomain.Propuesta.DecimalesInfoSingleton.GetDecInfo(string.Empty); }
		}

		private decimal CalcularTotal(decimal monto, decimal cantidad, Opus.BusinessDomain.Propuesta.CalculosDecimalesInfo precision)
		{
			// Cost and quantity are each rounded to their own configured precision before they are
			// multiplied. With 2 cost decimals and 3 quantity decimals, 10.005 × 2.0004 becomes
			// 10.01 × 2.000 = 20.02.
			return monto.Precision((int)precision.Costos) * cantidad.Precision((int)precision.CantidadesEnMatrices);
		}

		#endregion

		#region IComponenteProgramable implementations

		string IComponenteDeProgramable.Clave
		{
			get
			{
				if (this.Recurso == null)
				{
					return string.Empty;
				}
				return this.Recurso.Clave;
			}
		}

		TipoDeComponenteDeProgramable IComponenteDeProgramable.TipoDeComponente
		{
			get
			{
				if (this.Recurso == null)
				{
					return TipoDeComponenteDeProgramable.Desconocido;
				}
				switch (this.Recurso.Tipo)
				{
					// Only labor and the two equipment types map to schedulable kinds; every other
					// resource type is reported as unknown.
					case TipoDeRecurso.ManoDeObra:
						return TipoDeComponenteDeProgramable.ManoDeObra;
					case TipoDeRecurso.EquipoCostoHorario:
					case TipoDeRecurso.Equipo:
						return TipoDeComponenteDeProgramable.Equipo;
					default:
						return TipoDeComponenteDeProgramable.Desconocido;
				}
			}
		}

		string IComponenteDeProgramable.Unidad
		{
			get
			{
				if (this.Recurso == null)
				{
					return string.Empty;
				}
				return Recurso.Unidad.Oid;
			}
		}

		string IComponenteDeProgramable.UnidadTiempo
		{
			get
			{
				if (this.Recurso == null)
				{
					return string.Empty;
				}
				return this.Recurso.Unidad.ObtieneUnidadDelRecurso();
			}
		}

		TipoDeUnidadDeProgramable IComponenteDeProgramable.TipoDeUnidad
		{
			get
			{
				// Only a time unit is scheduled as time; a missing unit falls back to quantity or
				// volume.
				if (Recurso != null &&
					Recurso.Unidad != null &&
					Recurso.Unidad.Tipo == TipoUnidadMedida.Tiempo)
				{
					return TipoDeUnidadDeProgramable.Tiempo;
				}
				return TipoDeUnidadDeProgramable.CantidadVolumen;
			}
		}
		#endregion
	}

	public class ReferenciaCircularDto
	{
		public int PadreId { get; set; }
		public int HijoId { get; set; }
		public string PathClave { get; set; }
		public ReferenciaCircularDto() { }
	}
}
