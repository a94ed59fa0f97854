/*
 * Exposes a "Hoy" criteria function that takes no operands and returns today's local date with the
 * time set to midnight, typed DateTime and listed under DateTime in expression editors.
 */
using System;
using DevExpress.Data.Filtering;

namespace Opus.Planet.AdministradorReportes.Services
{
  public class HoyFunction : ICustomFunctionOperatorBrowsable, ICustomFunctionOperator {

            #region ICustomFunctionOperator Members
            public string Name
            {
                get { return "Hoy"; }
            }

            public object Evaluate(params object[] operands)
            {
                // DateTime.Today drops the time of day, so a call at 15:30 returns the same date
                // at 00:00; comparisons against it match whole days rather than the current
                // instant that Ahora returns.
                return DateTime.Today;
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
