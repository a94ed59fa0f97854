// Stand-in for DevExpress Data.Filtering.Helpers: ExpressionEvaluator, evaluates a criteria tree
// against a record whose fields it reads through the given property descriptors (a dotted name
// goes on through the properties of each value). Custom functions are those registered with
// CriteriaOperator.RegisterCustomFunction; other names are the built-in functions of the reports'
// evaluator (Trim, ToInt...).
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using DevExpress.XtraGrid;
using DevExpress.XtraReports.UI;

namespace DevExpress.Data.Filtering.Helpers
{
    public class ExpressionEvaluator
    {
        private readonly PropertyDescriptorCollection properties;
        private readonly CriteriaOperator criteria;

        public ExpressionEvaluator(PropertyDescriptorCollection properties, CriteriaOperator criteria)
        {
            this.properties = properties;
            this.criteria = criteria;
        }

        public ExpressionEvaluator(PropertyDescriptorCollection properties, string criteria)
            : this(properties, CriteriaOperator.Parse(criteria))
        {
        }

        public object Evaluate(object theObject)
        {
            return criteria == null ? null : Eval(criteria, theObject);
        }

        /// <summary>Whether the record meets the criteria (an empty criteria fits every record).</summary>
        public bool Fit(object theObject)
        {
            object result = Evaluate(theObject);
            return criteria == null || (result is bool fit && fit);
        }

        private object Eval(CriteriaOperator op, object row)
        {
            switch (op)
            {
                case OperandValue value:
                    return value.Value;
                case OperandProperty property:
                    return ReadProperty(row, property.PropertyName);
                case UnaryOperator unary:
                    return EvalUnary(unary, row);
                case BinaryOperator binary:
                    return EvalBinary(binary.OperatorType, Eval(binary.LeftOperand, row), Eval(binary.RightOperand, row));
                case GroupOperator group:
                    foreach (CriteriaOperator operand in group.Operands)
                    {
                        bool value = IsTrue(Eval(operand, row));
                        if (group.OperatorType == GroupOperatorType.And ? !value : value)
                        {
                            return !(group.OperatorType == GroupOperatorType.And);
                        }
                    }
                    return group.OperatorType == GroupOperatorType.And;
                case FunctionOperator function:
                    return EvalFunction(function, row);
                default:
                    throw new NotSupportedException(op.GetType().Name);
            }
        }

        private object EvalUnary(UnaryOperator unary, object row)
        {
            object value = Eval(unary.Operand, row);
            switch (unary.OperatorType)
            {
                case UnaryOperatorType.Not: return !IsTrue(value);
                case UnaryOperatorType.IsNull: return value == null;
                case UnaryOperatorType.Minus: return value == null ? null : Arithmetic(BinaryOperatorType.Minus, 0, value);
                default: return value;
            }
        }

        private object EvalFunction(FunctionOperator function, object row)
        {
            switch (function.OperatorType)
            {
                case FunctionOperatorType.Iif:
                    for (int i = 0; i + 1 < function.Operands.Count; i += 2)
                    {
                        if (IsTrue(Eval(function.Operands[i], row)))
                        {
                            return Eval(function.Operands[i + 1], row);
                        }
                    }
                    return function.Operands.Count % 2 == 1 ? Eval(function.Operands[function.Operands.Count - 1], row) : null;
                case FunctionOperatorType.IsNull:
                    object first = Eval(function.Operands[0], row);
                    return function.Operands.Count == 1 ? (object)(first == null) : first ?? Eval(function.Operands[1], row);
                default:
                    string name = Convert.ToString(((OperandValue)function.Operands[0]).Value);
                    ICustomFunctionOperator custom = CriteriaOperator.GetCustomFunction(name);
                    object[] operands = new object[function.Operands.Count - 1];
                    for (int i = 1; i < function.Operands.Count; i++)
                    {
                        operands[i - 1] = Eval(function.Operands[i], row);
                    }
                    return custom != null ? custom.Evaluate(operands) : ReportExpression.BuiltIn(name.ToLowerInvariant(), operands);
            }
        }

        private object ReadProperty(object row, string name)
        {
            if (row == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            PropertyDescriptor property = properties?.Find(name, true);
            object value;
            if (property != null)
            {
                value = property.GetValue(row);
            }
            else
            {
                value = row;
                foreach (string part in name.Split('.'))
                {
                    PropertyDescriptor step = value == row && properties != null ? properties.Find(part, true) : null;
                    step = step ?? (value == null ? null : TypeDescriptor.GetProperties(value).Find(part, true));
                    if (step == null)
                    {
                        return null;
                    }
                    value = step.GetValue(value);
                }
            }
            return value is DBNull ? null : value;
        }

        private static object EvalBinary(BinaryOperatorType type, object left, object right)
        {
            switch (type)
            {
                case BinaryOperatorType.Equal: return Equal(left, right);
                case BinaryOperatorType.NotEqual: return !Equal(left, right);
                case BinaryOperatorType.Greater: return left != null && right != null && FormatConditionEvaluator.Compare(left, right) > 0;
                case BinaryOperatorType.Less: return left != null && right != null && FormatConditionEvaluator.Compare(left, right) < 0;
                case BinaryOperatorType.GreaterOrEqual: return left != null && right != null && FormatConditionEvaluator.Compare(left, right) >= 0;
                case BinaryOperatorType.LessOrEqual: return left != null && right != null && FormatConditionEvaluator.Compare(left, right) <= 0;
                case BinaryOperatorType.Like:
                    if (left == null || right == null)
                    {
                        return false;
                    }
                    string pattern = "^" + Regex.Escape(Convert.ToString(right)).Replace("%", ".*").Replace("_", ".") + "$";
                    return Regex.IsMatch(Convert.ToString(left), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                default:
                    return left == null || right == null ? null : Arithmetic(type, left, right);
            }
        }

        private static bool Equal(object left, object right)
        {
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            return FormatConditionEvaluator.Compare(left, right) == 0;
        }

        private static object Arithmetic(BinaryOperatorType type, object left, object right)
        {
            if (type == BinaryOperatorType.Plus && (left is string || right is string))
            {
                return Convert.ToString(left) + Convert.ToString(right);
            }
            if (left is DateTime date && right is TimeSpan span)
            {
                return type == BinaryOperatorType.Minus ? date - span : date + span;
            }
            if (left is DateTime from && right is DateTime to && type == BinaryOperatorType.Minus)
            {
                return from - to;
            }
            if (left is double || right is double || left is float || right is float)
            {
                double a = Convert.ToDouble(left), b = Convert.ToDouble(right);
                switch (type)
                {
                    case BinaryOperatorType.Plus: return a + b;
                    case BinaryOperatorType.Minus: return a - b;
                    case BinaryOperatorType.Multiply: return a * b;
                    case BinaryOperatorType.Divide: return a / b;
                    default: return a % b;
                }
            }
            bool integers = IsInteger(left) && IsInteger(right);
            decimal x = Convert.ToDecimal(left), y = Convert.ToDecimal(right);
            decimal result;
            switch (type)
            {
                case BinaryOperatorType.Plus: result = x + y; break;
                case BinaryOperatorType.Minus: result = x - y; break;
                case BinaryOperatorType.Multiply: result = x * y; break;
                case BinaryOperatorType.Divide:
                    if (integers)
                    {
                        return x / y;
                    }
                    result = x / y;
                    break;
                default: result = x % y; break;
            }
            if (!integers)
            {
                return result;
            }
            return left is long || right is long ? (object)(long)result : (int)result;
        }

        private static bool IsInteger(object value)
        {
            return value is int || value is long || value is short || value is byte;
        }

        private static bool IsTrue(object value)
        {
            return value is bool flag && flag;
        }
    }
}
