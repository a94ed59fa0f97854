/*
 * Exposes an "Ahora" criteria function that takes no operands and returns the current local date
 * and time, listed under DateTime in DevExpress expression editors.
 */
using System;
using DevExpress.Data.Filtering;

namespace Opus.Planet.AdministradorReportes.Services {
  public class AhoraFunction :  ICustomFunctionOperatorBrowsable, ICustomFunctionOperator {

    #region ICustomFunctionOperator Members
    public string Name
    {
        get { return "Ahora"; }
    }

    public object Evaluate(params object[] operands)
    {
        // The clock is read on every call, so rows evaluated at different moments can get
        // different values, unlike Hoy's fixed midnight.
        return DateTime.Now;
    }

    public int MinOperandCount {
      get { return 0; }
    }

    public int MaxOperandCount {
      get { return 0; }
    }

    public string Description {
      get { return string.Empty; }
    }

    public FunctionCategory Category {
      get { return FunctionCategory.DateTime; }
    }

    public bool IsValidOperandCount(int count) {
      return count == 0;
    }

    public bool IsValidOperandType(int operandIndex, int operandCount, Type type) {
      return operandCount == 0;
    }

    public Type ResultType(params Type[] operands) {
      return typeof(DateTime);
    }
    #endregion
  }
}
