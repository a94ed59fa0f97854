/*
 * Exposes a two-argument "Redondear" criteria function that rounds a numeric amount to a given
 * number of decimal places and returns decimal, listed under Math with a description for editors.
 * The first operand accepts the numeric types, the second only Int16 or Int32.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;

namespace Opus.Planet.AdministradorReportes.Services {
  public class RedondearFunction :  ICustomFunctionOperatorBrowsable, ICustomFunctionOperator {

    public Type ResultType(params Type[] operands) {
      return typeof(decimal);
    }

    public object Evaluate(params object[] operands)
    {
        // AwayFromZero sends midpoints outward, so 2.345 to 2 places gives 2.35 and -2.345 gives
        // -2.35, where the default banker's rounding would give 2.34; a place count outside 0 to
        // 28 makes Math.Round throw.
        return Math.Round(Convert.ToDecimal(operands[0]), Convert.ToInt16(operands[1]), MidpointRounding.AwayFromZero);
    }

    public string Name
    {
        get { return "Redondear"; }
    }

    public bool IsValidOperandCount(int count) {
      return count == 2;
    }

    public bool IsValidOperandType(int operandIndex, int operandCount, Type type) {
      return (operandIndex == 0 && (type == typeof(byte)
        || type == typeof(sbyte)
        || type == typeof(Int16)
        || type == typeof(UInt16)
        || type == typeof(Int32)
        || type == typeof(uint)
        || type == typeof(Int64)
        || type == typeof(UInt64)
        || type == typeof(Decimal)
        || type == typeof(Single)
        || type == typeof(double)
        || type == typeof(double?)
        || type == typeof(decimal?)
        || type == typeof(int?)))
        || (operandIndex == 1 && (type == typeof(Int16) || type == typeof(Int32)));
    }

    public int MinOperandCount
    {
        get { return 2; }
    }

    public int MaxOperandCount
    {
        get { return 2; }
    }

    public string Description
    {
        get { return "Redondea(Cantidad:Número, decimales:Número: Redondea la \"cantidad\" a los \"decimales\" deseados"; }
    }

    public FunctionCategory Category
    {
        get { return FunctionCategory.Math; }
    }
  }
}
