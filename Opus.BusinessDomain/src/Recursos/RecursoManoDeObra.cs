/*
 * Models a labour resource. It holds a base salary in base currency, national and foreign salary
 * amounts, a real-salary factor, and a set of payroll factors that all start at one. Derived
 * values such as the demand factor, real salary, contribution salary and taxable salary are
 * computed when read, and the setters of their inputs raise notifications for those derived names.
 * RecalculaCostos is the main path. For a composite resource it defers to the base class and
 * copies the resulting costs into the salaries. Otherwise it converts the national salary to base
 * currency, applies the real-salary factor and fills the cost fields, rounding with the precision
 * settings cached in decInfo.
 */
#pragma warning disable 1591

using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos.FSR;

namespace Opus.BusinessDomain.Recursos
{
	public class RecursoManoDeObra : Recurso
	{
		/// <summary>
		/// Re-entry guard: set during a simple-resource recalculation so that a nested
		/// RecalculaCostos call on this same object returns at once, and cleared when the call
		/// ends.
		/// </summary>
		private bool recalculadoCostos;
		private bool utilizarHojaDeFsr;
		private decimal salarioBase;
		private decimal salarioTabulado;
		private decimal salarioBaseMonedaNacional;
		private decimal salarioBaseMonedaExtranjera;
		private decimal factorDeSalarioReal;
		private CategoriaFasar categoriaFasar;
		private decimal vecesSalarioMin;
		private decimal factorSalarioBase;
		private decimal excendenteTresSalarios;
		private decimal aplicacionImms;
		private decimal cuotaFija;
		private decimal prestacionesEnEspecie;
		private decimal prestacionesEnDinero;
		private decimal invalidezVida;
		private decimal cesantiaEdadAvanzada;
		private decimal riesgosDeTrabajo;
		private decimal guarderias;
		private decimal sar;
		private decimal sumaPrestacionesImss;
		private decimal factorCuotaPatronalImss;
		private decimal infonavit;
		private decimal impuestoSobreNomina;
		private decimal sumaPrestaciones;
		private decimal obligacionObreroPatronal;
		private decimal factorSalarioGravable;

		/// <summary>
		/// Every factor starts at one, so products such as SalarioBaseCotizacion equal the rounded
		/// base salary until real factors are set.
		/// </summary>
		public RecursoManoDeObra()
			: base(TipoDeRecurso.ManoDeObra)
		{
			FactorDeSalarioReal = decimal.One;
			VecesSalarioMin = decimal.One;
			FactorSalarioBase = decimal.One;
			ExcendenteTresSalarios = decimal.One;
			AplicacionIMMS = decimal.One;
			CuotaFija = decimal.One;
			PrestacionesEnEspecie = decimal.One;
			PrestacionesEnDinero = decimal.One;
			InvalidezVida = decimal.One;
			CesantiaEdadAvanzada = decimal.One;
			RiesgosDeTrabajo = decimal.One;
			Guarderias = decimal.One;
			SAR = decimal.One;
			SumaPrestacionesIMSS = decimal.One;
			FactorCuotaPatronalIMSS = decimal.One;
			INFONAVIT = decimal.One;
			ImpuestoSobreNomina = decimal.One;
			SumaPrestaciones = decimal.One;
			ObligacionObreroPatronal = decimal.One;
			FactorSalarioGravable = decimal.One;
			Composicion = ComposicionDeRecurso.Simple;
			UtilizarHojaDeFsr = true;
		}


		public virtual bool UtilizarHojaDeFsr
		{
			get { return utilizarHojaDeFsr; }
			set
			{
				if (utilizarHojaDeFsr == value)
				{
					return;
				}

				utilizarHojaDeFsr = value;

				OnPropertyChanged("UtilizarHojaDeFsr");
			}
		}

		public virtual decimal SalarioBase
		{
			get { return salarioBase; }
			// The setter is protected, so outside code changes the salary through
			// EstablecerSalarioBase or a recalculation. It notifies each derived property that
			// reads it, including CostoDeContrato, before its own name.
			protected set
			{
				if (decimal.Equals(salarioBase, value))
				{
					return;
				}

				salarioBase = value;

				OnPropertyChanged("FactorDeDemanda");

				OnPropertyChanged("SalarioBaseCotizacion");

				OnPropertyChanged("SalarioGravable");

				OnPropertyChanged("CostoDeContrato");

				OnPropertyChanged("SalarioBase");
			}
		}

		public virtual decimal SalarioTabulado
		{
			get { return salarioTabulado; }
			protected set
			{
				if (decimal.Equals(salarioTabulado, value))
				{
					return;
				}

				salarioTabulado = value;

				OnPropertyChanged("FactorDeDemanda");

				OnPropertyChanged("SalarioTabulado");
			}
		}

		public virtual decimal FactorDeDemanda
		{
			get
			{
				// This is the base-to-tabulated ratio, for example 300 / 250 = 1.2. A zero
				// tabulated salary yields zero instead of a division by zero.
				if (SalarioTabulado != decimal.Zero)
				{
					return SalarioBase / SalarioTabulado;
				}
				return decimal.Zero;
			}
		}

		public virtual decimal SalarioBaseMonedaNacional
		{
			get { return salarioBaseMonedaNacional; }
			protected set
			{
				if (decimal.Equals(salarioBaseMonedaNacional, value))
				{
					return;
				}

				salarioBaseMonedaNacional = value;

				OnPropertyChanged("SalarioReal");

				OnPropertyChanged("SalarioRealMonedaNacional");

				OnPropertyChanged("SalarioBaseMonedaNacional");
			}
		}

		public virtual decimal SalarioBaseMonedaExtranjera
		{
			get { return salarioBaseMonedaExtranjera; }
			protected set
			{
				if (decimal.Equals(salarioBaseMonedaExtranjera, value))
				{
					return;
				}

				salarioBaseMonedaExtranjera = value;

				OnPropertyChanged("SalarioRealMonedaExtranjera");

				OnPropertyChanged("SalarioBaseMonedaExtranjera");
			}
		}

		public virtual decimal SalarioReal
		{
			// The national salary is rounded to the cost precision, multiplied by the factor and
			// rounded again: at two decimals, 100.004 × 1.5 becomes 100.00 × 1.5 = 150.00.
			// SalarioRealMonedaNacional computes the same value.
			get { return DecimalExtensions.Precision(DecimalExtensions.Precision(SalarioBaseMonedaNacional, (int)decInfo.Costos) * FactorDeSalarioReal, (int)decInfo.Costos); }
		}

		public virtual decimal SalarioRealMonedaNacional
		{
			get { return DecimalExtensions.Precision(DecimalExtensions.Precision(SalarioBaseMonedaNacional, (int)decInfo.Costos) * FactorDeSalarioReal, (int)decInfo.Costos); }
		}

		public virtual decimal SalarioRealMonedaExtranjera
		{
			// The foreign real salary is the foreign base salary with no factor applied, matching
			// how RecalculaCostos sets CostoMonedaExtranjera.
			get { return SalarioBaseMonedaExtranjera; }
		}

		public virtual decimal FactorDeSalarioReal
		{
			get { return factorDeSalarioReal; }
			protected set
			{
				if (decimal.Equals(factorDeSalarioReal, value))
				{
					return;
				}

				factorDeSalarioReal = value;

				OnPropertyChanged("SalarioReal");

				OnPropertyChanged("SalarioRealMonedaNacional");

				OnPropertyChanged("FactorDeSalarioReal");
			}
		}

		public virtual CategoriaFasar CategoriaFasar
		{
			get { return categoriaFasar; }
			set
			{
				if (Equals(categoriaFasar, value))
				{
					return;
				}

				categoriaFasar = value;

				OnPropertyChanged("CategoriaFasar");
			}
		}

		public virtual decimal VecesSalarioMin
		{
			get { return vecesSalarioMin; }
			set
			{
				if (decimal.Equals(vecesSalarioMin, value))
				{
					return;
				}

				vecesSalarioMin = value;

				OnPropertyChanged("VecesSalarioMin");
			}
		}

		public virtual decimal FactorSalarioBase
		{
			get { return factorSalarioBase; }
			set
			{
				if (decimal.Equals(factorSalarioBase, value))
				{
					return;
				}

				factorSalarioBase = value;

				OnPropertyChanged("SalarioBaseCotizacion");

				OnPropertyChanged("FactorSalarioBase");
			}
		}

		public virtual decimal SalarioBaseCotizacion
		{
			// The base salary is rounded, multiplied by FactorSalarioBase and rounded again.
			// EstablecerSalarioBaseCotizacion works backwards from a target value to this factor.
			get { return DecimalExtensions.Precision(DecimalExtensions.Precision(SalarioBase, (int)decInfo.Costos) * FactorSalarioBase, (int)decInfo.Costos); }
		}

		public virtual decimal ExcendenteTresSalarios
		{
			get { return excendenteTresSalarios; }
			set
			{
				if (decimal.Equals(excendenteTresSalarios, value))
				{
					return;
				}

				excendenteTresSalarios = value;

				OnPropertyChanged("ExcendenteTresSalarios");
			}
		}

		public virtual decimal AplicacionIMMS
		{
			get { return aplicacionImms; }
			set
			{
				if (decimal.Equals(aplicacionImms, value))
				{
					return;
				}

				aplicacionImms = value;

				OnPropertyChanged("AplicacionIMMS");
			}
		}

		public virtual decimal CuotaFija
		{
			get { return cuotaFija; }
			set
			{
				if (decimal.Equals(cuotaFija, value))
				{
					return;
				}

				cuotaFija = value;

				OnPropertyChanged("CuotaFija");
			}
		}

		public virtual decimal PrestacionesEnEspecie
		{
			get { return prestacionesEnEspecie; }
			set
			{
				if (decimal.Equals(prestacionesEnEspecie, value))
				{
					return;
				}

				prestacionesEnEspecie = value;

				OnPropertyChanged("PrestacionesEnEspecie");
			}
		}

		public virtual decimal PrestacionesEnDinero
		{
			get { return prestacionesEnDinero; }
			set
			{
				if (decimal.Equals(prestacionesEnDinero, value))
				{
					return;
				}

				prestacionesEnDinero = value;

				OnPropertyChanged("PrestacionesEnDinero");
			}
		}

		public virtual decimal InvalidezVida
		{
			get { return invalidezVida; }
			set
			{
				if (decimal.Equals(invalidezVida, value))
				{
					return;
				}

				invalidezVida = value;
				OnPropertyChanged("InvalidezVida");
			}
		}

		public virtual decimal CesantiaEdadAvanzada
		{
			get { return cesantiaEdadAvanzada; }
			set
			{
				if (decimal.Equals(cesantiaEdadAvanzada, value))
				{
					return;
				}

				cesantiaEdadAvanzada = value;
				OnPropertyChanged("CesantiaEdadAvanzada");
			}
		}

		public virtual decimal RiesgosDeTrabajo
		{
			get { return riesgosDeTrabajo; }
			set
			{
				if (decimal.Equals(riesgosDeTrabajo, value))
				{
					return;
				}

				riesgosDeTrabajo = value;
				OnPropertyChanged("RiesgosDeTrabajo");
			}
		}

		public virtual decimal Guarderias
		{
			get { return guarderias; }
			set
			{
				if (decimal.Equals(guarderias, value))
				{
					return;
				}

				guarderias = value;
				OnPropertyChanged("Guarderias");
			}
		}

		public virtual decimal SAR
		{
			get { return sar; }
			set
			{
				if (decimal.Equals(sar, value))
				{
					return;
				}

				sar = value;
				OnPropertyChanged("SAR");
			}
		}

		public virtual decimal SumaPrestacionesIMSS
		{
			get { return sumaPrestacionesImss; }
			set
			{
				if (decimal.Equals(sumaPrestacionesImss, value))
				{
					return;
				}

				sumaPrestacionesImss = value;
				OnPropertyChanged("SumaPrestacionesIMSS");
			}
		}

		public virtual decimal FactorCuotaPatronalIMSS
		{
			get { return factorCuotaPatronalImss; }
			set
			{
				if (decimal.Equals(factorCuotaPatronalImss, value))
				{
					return;
				}

				factorCuotaPatronalImss = value;
				OnPropertyChanged("FactorCuotaPatronalIMSS");
			}
		}

		public virtual decimal INFONAVIT
		{
			get { return infonavit; }
			set
			{
				if (decimal.Equals(infonavit, value))
				{
					return;
				}

				infonavit = value;
				OnPropertyChanged("INFONAVIT");
			}
		}

		public virtual decimal ImpuestoSobreNomina
		{
			get { return impuestoSobreNomina; }
			set
			{
				if (decimal.Equals(impuestoSobreNomina, value))
				{
					return;
				}

				impuestoSobreNomina = value;
				OnPropertyChanged("ImpuestoSobreNomina");
			}
		}

		public virtual decimal SumaPrestaciones
		{
			get { return sumaPrestaciones; }
			set
			{
				if (decimal.Equals(sumaPrestaciones, value))
				{
					return;
				}

				sumaPrestaciones = value;
				OnPropertyChanged("SumaPrestaciones");
			}
		}

		public virtual decimal ObligacionObreroPatronal
		{
			get { return obligacionObreroPatronal; }
			set
			{
				if (decimal.Equals(obligacionObreroPatronal, value))
				{
					return;
				}

				obligacionObreroPatronal = value;
				OnPropertyChanged("ObligacionObreroPatronal");
			}
		}

		public virtual decimal FactorSalarioGravable
		{
			get { return factorSalarioGravable; }
			set
			{
				if (decimal.Equals(factorSalarioGravable, value))
				{
					return;
				}

				factorSalarioGravable = value;

				OnPropertyChanged("SalarioGravable");
				OnPropertyChanged("FactorSalarioGravable");
			}
		}

		public virtual decimal SalarioGravable
		{
			// Uses the same round, multiply, round pattern as SalarioBaseCotizacion, but with
			// FactorSalarioGravable.
			get { return DecimalExtensions.Precision(DecimalExtensions.Precision(SalarioBase, (int)decInfo.Costos) * FactorSalarioGravable, (int)decInfo.Costos); }
		}

		/// <summary>
		/// A labour resource's contract cost is its base salary. The SalarioBase setter raises
		/// CostoDeContrato so that listeners refresh.
		/// </summary>
		[Jalrerex.Commons.Data.Atributos.Reportable(false)]
		public override decimal CostoDeContrato
		{
			get
			{
				return SalarioBase;
			}
		}

		public virtual void EstablecerSalarioBase(decimal monto)
		{
			SalarioBase = monto;
		}

		public virtual void EstablecerFactorDeDemanda(decimal factor)
		{
			// SalarioBase stays fixed and the tabulated salary is derived from the factor: a base
			// of 300 with factor 1.2 gives 250. A zero factor sets the tabulated salary to zero,
			// which FactorDeDemanda then reads back as zero.
			if (factor != decimal.Zero)
			{
				SalarioTabulado = SalarioBase / factor;
			}
			else
			{
				SalarioTabulado = decimal.Zero;
			}
		}

		public virtual void EstablecerSalarioTabulado(decimal monto)
		{
			SalarioTabulado = monto;
		}

		public virtual void EstablecerSalarioBaseMonedaNacional(decimal monto)
		{
			SalarioBaseMonedaNacional = monto;
		}


		public virtual void EstablecerSalarioBaseMonedaExtranjera(decimal monto)
		{
			SalarioBaseMonedaExtranjera = monto;
		}

		public virtual void EstablecerFactorDeSalarioReal(decimal fsr)
		{
			FactorDeSalarioReal = fsr;
			// The setter notifies only on a change; this extra call raises the notification even
			// when the same factor is set again.
			OnPropertyChanged("FactorDeSalarioReal");
		}

		public virtual void EstablecerSalarioBaseCotizacion(decimal sbc)
		{
			// Solves for the factor: a base of 200 with a target of 250 gives 1.25. Because the
			// factor is rounded to the CantidadesFASAR precision, the result can drift: at four
			// decimals, a base of 300 with a target of 100 gives 0.3333, so the product is 99.99.
			// With a zero base the factor is left unchanged.
			if (SalarioBase != decimal.Zero)
			{
				FactorSalarioBase = (sbc / SalarioBase).Precision((int)decInfo.CantidadesFASAR);
			}
		}

		/// <summary>
		/// Cached precision settings, fetched lazily from DecimalesInfoSingleton until
		/// RecalculaCostos assigns the settings of the recalculation.
		/// </summary>
		CalculosDecimalesInfo calculoDecimalesInfo;

		CalculosDecimalesInfo decInfo
		{
			get
			{
				if (calculoDecimalesInfo == null)
				{
					calculoDecimalesInfo = DecimalesInfoSingleton.GetDecInfo(string.Empty);
				}
				return calculoDecimalesInfo;
			}
		}

		public override void RecalculaCostos(RecalculoInfo recalculoInfo, bool recalcularHijos)
		{
			if (recalculadoCostos)
			{
				return;
			}

			// Caching these settings here makes the derived getters round with the same precision
			// as this pass.
			calculoDecimalesInfo = recalculoInfo.DecimalesInfo;

			if (Composicion == ComposicionDeRecurso.Compuesto)
			{
				base.RecalculaCostos(recalculoInfo, recalcularHijos);

				// After the base class computes the costs, the salaries mirror them. The setters
				// notify only on a change, while the explicit calls notify regardless.
				SalarioBase = CostoBase;
				OnPropertyChanged("SalarioBase");

				SalarioBaseMonedaNacional = CostoMonedaNacional;
				OnPropertyChanged("SalarioBaseMonedaNacional");

				SalarioBaseMonedaExtranjera = CostoMonedaExtranjera;
				OnPropertyChanged("SalarioBaseMonedaExtranjera");
			}
			else
			{
				// The guard is set before any cost setter runs, so a handler that triggers another
				// recalculation of this resource returns immediately.
				recalculadoCostos = true;
				// This local holds the same settings just cached and shadows the decInfo property
				// within this block.
				CalculosDecimalesInfo decInfo = recalculoInfo.DecimalesInfo;

				// The national salary is rounded, converted to base currency through the national
				// currency, and rounded again.
				decimal costoBaseMn = recalculoInfo.MonedaNacional.ConvertToBase(SalarioBaseMonedaNacional.Precision((int)decInfo.Costos)).Precision((int)decInfo.Costos);
				SalarioBase = costoBaseMn;
				OnPropertyChanged("SalarioBase");

				// The national cost is the rounded salary times the factor: a salary of 500 with a
				// factor of 1.6 gives 800.00.
				CostoMonedaNacional = (SalarioBaseMonedaNacional.Precision((int)decInfo.Costos) * FactorDeSalarioReal).Precision((int)decInfo.Costos);
				OnPropertyChanged("CostoMonedaNacional");

				CostoMonedaExtranjera = SalarioBaseMonedaExtranjera.Precision((int)decInfo.Costos);
				OnPropertyChanged("CostoMonedaExtranjera");

				// Percentage resources get a base cost of zero, while the others take it from
				// ObtenerCostoBase.
				if (EsPorcentaje)
				{
					CostoBase = decimal.Zero;
				}
				else
				{
					CostoBase = ObtenerCostoBase(recalculoInfo);
				}
				OnPropertyChanged("CostoBase");

				// Without a formula, the unit costs copy the base and currency costs directly.
				// With one, the formula is evaluated first and the unit cost comes from
				// ObtenerCostoUnitario.
				if (NoHayFormulaDefinida(recalculoInfo))
				{
					CostoUnitario = CostoBase;
					OnPropertyChanged("CostoUnitario");
					CostoUnitarioMn = CostoMonedaNacional;
					OnPropertyChanged("CostoUnitarioMn");
					CostoUnitarioMe = CostoMonedaExtranjera;
					OnPropertyChanged("CostoUnitarioMe");
				}
				else
				{
					EvaluarFormulacionDeCostos(recalculoInfo);
					CostoUnitario = ObtenerCostoUnitario(recalculoInfo);
				}
			}
			// The guard is cleared on both paths so the next recalculation can proceed; on the
			// composite path it was never set.
			recalculadoCostos = false;
		}
	}
}
