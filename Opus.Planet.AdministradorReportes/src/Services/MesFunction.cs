/*
 * Exposes a one-argument "Mes" criteria function that returns the month number, 1 to 12, of a date
 * value as Int32, listed under DateTime.
 */
using System;
using DevExpress.Data.Filtering;

namespace Opus.Planet.AdministradorReportes.Services {
  public class MesFunction :  ICustomFunctionOperatorBrowsable, ICustomFunctionOperator {

    #region ICustomFunctionOperator Members
    public string Name
    {
        get { return "Mes"; }
    }

    public object Evaluate(params object[] operands)
    {
        // A null operand converts to DateTime.MinValue and yields 1; a string operand is parsed
        // with the current culture before the month is read.
        return Convert.ToDateTime(operands[0]).Month;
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
      get { return FunctionCategory.DateTime; }
    }

    public bool IsValidOperandCount(int count) {
      return count == 1;
    }

    public bool IsValidOperandType(int operandIndex, int operandCount, Type type) {
      return operandIndex == 0 && type == typeof(DateTime);
    }

    public Type ResultType(params Type[] operands) {
      return typeof(Int32);
    }
    #endregion
  }
}
