// Stand-in for DevExpress.Data.Filtering (not served by any registry): the contracts of the
// custom functions that the reports register for their expressions.
using System;

namespace DevExpress.Data.Filtering
{
    public interface ICustomFunctionOperator
    {
        string Name { get; }

        object Evaluate(params object[] operands);

        Type ResultType(params Type[] operands);
    }

    public interface ICustomFunctionOperatorBrowsable : ICustomFunctionOperator
    {
        int MinOperandCount { get; }

        int MaxOperandCount { get; }

        string Description { get; }

        FunctionCategory Category { get; }

        bool IsValidOperandCount(int count);

        bool IsValidOperandType(int operandIndex, int operandCount, Type type);
    }

    public enum FunctionCategory { DateTime, Logical, Math, Text, Custom, All }
}
