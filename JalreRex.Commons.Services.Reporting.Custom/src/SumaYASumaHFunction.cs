using System;
using System.Linq;
using DevExpress.Data.Filtering;

namespace JalreRex.Commons.Services.Reporting.Custom
{
	/// <summary>
	/// Declara la función SumaYASumaH al lenguaje de expresiones; como Suma y ASuma, el cálculo lo arma
	/// ServicioTraduccionBaseAReporte con un Summary en el control.
	/// </summary>
	public class SumaYASumaHFunction : ICustomFunctionOperatorBrowsable
	{
		public Type ResultType(params Type[] operands) {
			if (operands.Any())
				return operands[0];
			return typeof(double);
		}
		public object Evaluate(params object[] operands) {
			return 0.0;
		}
		public string Name {
			get { return "SumaYASumaH"; }
		}
		public bool IsValidOperandCount(int count) {
			return count == 1;
		}
		public bool IsValidOperandType(int operandIndex, int operandCount, Type type) {
			return new SumaFunction().IsValidOperandType(operandIndex, operandCount, type);
		}
		public int MinOperandCount { get { return 1; } }
		public int MaxOperandCount { get { return 1; } }
		public string Description {
			get { return "SumaYASumaH(Dato:Número): Cálcula la suma del DatoNumérico en la banda y en la hoja"; }
		}
		public FunctionCategory Category { get { return FunctionCategory.Math; } }
	}
}
