/*
 * Exposes a one-argument "Negativo" criteria function that flips the sign of a numeric value and
 * returns it as decimal. The engine validates a call with IsValidOperandCount and with
 * IsValidOperandType against the fourteen listed numeric types, then calls Evaluate; Category
 * places it in the editor's Text group.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;

namespace Opus.Planet.AdministradorReportes.Services {
  public class NegativoFunction :  ICustomFunctionOperatorBrowsable, ICustomFunctionOperator {

    #region ICustomFunctionOperator Members
    public string Name
    {
        get { return "Negativo"; }
    }

    public object Evaluate(params object[] operands)
    {
        // Multiplying by -1 negates either sign, so 5 becomes -5m and -2.5 becomes 2.5m; a null
        // operand converts to 0 and stays 0.
        return Convert.ToDecimal(operands[0]) * -1;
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
      // The declared type is decimal, matching Evaluate, which always returns decimal; for
      // example, an Int32 input is declared decimal and returns -5m for 5.
      return typeof(decimal);
    }
    #endregion
  }
}
