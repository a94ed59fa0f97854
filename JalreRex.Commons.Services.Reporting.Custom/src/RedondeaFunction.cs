/*
 * Custom DevExpress criteria function "Redondea" taking exactly two operands. It rounds the first
 * operand to the number of decimals given by the second and always returns a decimal.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;

namespace JalreRex.Commons.Services.Reporting.Custom
{
	/// <summary>
	/// Función "Redondea" de las expresiones de los reportes: redondea una cantidad a los decimales dados,
	/// con las mitades lejos de cero.
	/// </summary>
	public class RedondeaFunction : ICustomFunctionOperatorBrowsable
	{
		public Type ResultType(params Type[] operands) {
			return typeof(decimal);
		}
		public object Evaluate(params object[] operands) {
			// Both operands are converted first. For example, Redondea(2.345, 2) gives 2.35 and
			// Redondea(-2.5, 0) gives -3. Math.Round on a decimal throws
			// ArgumentOutOfRangeException when the decimals are negative or above 28.
			return Math.Round(Convert.ToDecimal(operands[0]), Convert.ToInt16(operands[1]), MidpointRounding.AwayFromZero);
		}
		public string Name {
			get { return "Redondea"; }
		}
		public bool IsValidOperandCount(int count) {
			return count == 2;
		}
		public bool IsValidOperandType(int operandIndex, int operandCount, Type type) {
			// The decimals operand must be Int16 or Int32. The amount operand is accepted exactly
			// when SumaFunction accepts that type at that position.
			return operandIndex == 1 ? type == typeof(Int16) || type == typeof(Int32) : new SumaFunction().IsValidOperandType(operandIndex, operandCount, type);
		}
		public int MinOperandCount { get { return 2; } }
		public int MaxOperandCount { get { return 2; } }
		public string Description {
			get { return "Redondea(Cantidad:Número, decimales:Número): Redondea la \"cantidad\" a los \"decimales\" deseados"; }
		}
		public FunctionCategory Category { get { return FunctionCategory.Math; } }
	}
}
