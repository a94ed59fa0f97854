/*
 * Exposes an "Absoluto" criteria function to DevExpress expressions: it takes one numeric operand
 * and returns its absolute value as decimal. The engine checks a call with IsValidOperandCount and
 * IsValidOperandType, types it through ResultType, then calls Evaluate for each value;
 * ICustomFunctionOperatorBrowsable lets expression editors list it under Math.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;

namespace Opus.Planet.AdministradorReportes.Services {
  public class AbsolutoFunction :  ICustomFunctionOperatorBrowsable, ICustomFunctionOperator {

    #region ICustomFunctionOperator Members
    public string Name
    {
        get { return "Absoluto"; }
    }

    public object Evaluate(params object[] operands)
    {
        // The operand is widened to decimal before the sign is dropped, so a double -3.7 becomes
        // 3.7m; a null operand converts to 0 and yields 0.
        return Math.Abs(Convert.ToDecimal(operands[0]));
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
      get { return FunctionCategory.Math; }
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
      // The declared type matches the runtime value, which is decimal.
      return typeof(decimal);
    }
    #endregion
  }
}
