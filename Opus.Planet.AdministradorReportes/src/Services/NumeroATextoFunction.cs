/*
 * Exposes a one-argument "NumeroATexto" criteria function that turns a numeric value into its
 * string form, typed String and listed under Text. Validation admits the same numeric types as
 * Absoluto and Negativo, and Evaluate does no numeric conversion first.
 */
using System;
using DevExpress.Data.Filtering;

namespace Opus.Planet.AdministradorReportes.Services {
  public class NumeroATextoFunction :  ICustomFunctionOperatorBrowsable, ICustomFunctionOperator {

    #region ICustomFunctionOperator Members
    public string Name
    {
        get { return "NumeroATexto"; }
    }

    public object Evaluate(params object[] operands)
    {
        // Convert.ToString formats with the current culture, so 1.5m becomes "1,5" where the comma
        // is the decimal separator; a null operand returns an empty string.
        return Convert.ToString(operands[0]);
    }

    public int MinOperandCount {
      get { return 1; }
    }

    public int MaxOperandCount {
      get { return 1; }
    }

    public string Description {
      get { return string.Empty; }
    }

    public FunctionCategory Category {
      get { return FunctionCategory.Text; }
    }

    public bool IsValidOperandCount(int count) {
      return count == 1;
    }

    public bool IsValidOperandType(int operandIndex, int operandCount, Type type) {
      return operandIndex == 0
        && (type == typeof(byte)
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
        || type == typeof(int?)
        );
    }

    public Type ResultType(params Type[] operands) {
        return typeof(String);
    }
    #endregion
  }
}
