/*
 * Computes the per-unit price cap for one analysed resource within a task, in three variants
 * chosen by subclass. The base version divides the resource's base salary times its quantity by
 * the task quantity. DestajoMaximoService does the same, then multiplies by the Fsi given at
 * construction. SalarioDePlaneacionService divides the exploded total instead. Inputs and results
 * pass through Precision with digit counts from the culture format, and a task quantity that is
 * zero after that step yields zero rather than a division error.
 */
using JalreRex.Commons.Localization;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.PlanDeEjecucion;
using JalreRex.Commons.Rounding;


namespace Opus.Control.Domain.Contratos
{
	public class PrecioTopeService
	{

		public PrecioTopeService(ICultureFormat format, decimal fsi)
		{

			Format = format;
			Fsi = fsi;
		}

		protected ICultureFormat Format { get; private set; }

		/// <summary>
		/// Stored for subclasses; the base Calcular never reads it.
		/// </summary>
		protected decimal Fsi { get; private set; }


		public virtual decimal Calcular(RecursoAnalizadoActividad componente, Tarea tarea)
		{

			decimal costoBase = componente.Recurso.SalarioBase.Precision(Format.CurrencyDecimalDigits);//Salario base, sin multiplicar el fsi
			decimal cantidadInsumo = componente.Cantidad.Precision(Format.MatrixDecimalDigits);
			decimal cantidadTarea = tarea.Cantidad.Precision(Format.ExecutionPlanDigits);


			// For example, a salary of 500, a quantity of 2 and a task quantity of 10 give 500 × 2
			// / 10 = 100.
			return cantidadTarea != 0 ? (cantidadInsumo * costoBase / cantidadTarea).Precision(Format.CurrencyDecimalDigits) : 0;
		}
	}


	public class DestajoMaximoService : PrecioTopeService
	{
		public DestajoMaximoService(ICultureFormat format, decimal fsi) : base(format, fsi)
		{

		}

		public override decimal Calcular(RecursoAnalizadoActividad componente, Tarea tarea)
		{
			decimal costoBase = componente.Recurso.SalarioBase.Precision(Format.CurrencyDecimalDigits);//Salario base, sin multiplicar el fsi
			decimal cantidadInsumo = componente.Cantidad.Precision(Format.MatrixDecimalDigits);
			decimal cantidadTarea = tarea.Cantidad.Precision(Format.ExecutionPlanDigits);

			if (cantidadTarea == 0)
				return 0;

			// The per-unit amount goes through currency digits before the Fsi product and again
			// after it. For example, 500 × 2 / 10 = 100, and with an Fsi of 1.5 that gives 150.
			return (((costoBase * cantidadInsumo / cantidadTarea).Precision(Format.CurrencyDecimalDigits)) * Fsi).Precision(Format.CurrencyDecimalDigits);
		}
	}


	public class SalarioDePlaneacionService : PrecioTopeService
	{
		public SalarioDePlaneacionService(ICultureFormat format, decimal fsi) : base(format, fsi)
		{
		}

		public override decimal Calcular(RecursoAnalizadoActividad componente, Tarea tarea)
		{
			// Uses the component's Total in place of reading salary and quantity separately, so
			// how that total is built decides the cap.
			decimal costoExplotado = componente.Total.Precision(Format.CurrencyDecimalDigits);
			decimal cantidadTarea = tarea.Cantidad.Precision(Format.ExecutionPlanDigits);

			if (cantidadTarea == 0)
				return 0;

			return (costoExplotado / cantidadTarea).Precision(Format.CurrencyDecimalDigits);
		}
	}
}
