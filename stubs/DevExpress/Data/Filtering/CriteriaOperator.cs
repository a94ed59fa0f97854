// Stand-in for DevExpress Data.Filtering: CriteriaOperator, the tree of a filter or expression
// string (properties, values, operators and function calls), parsed from and written back to
// the criteria language the program builds: [Field] = 'text' And [Amount] > 10,
// Iif(IsNull([A]), 0, [A]), CustomFunction([A], 2)...
// Custom functions are registered by name and evaluated by ExpressionEvaluator.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// This stub has only property, value, function, binary, unary and group operators; DevExpress
    /// also has In, Between and aggregate operators.
    /// </summary>
    public abstract class CriteriaOperator
    {
        private static readonly Dictionary<string, ICustomFunctionOperator> customFunctions = new Dictionary<string, ICustomFunctionOperator>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Parses the criteria; each ? in it takes the next of the parameters as its value (null past the last).</summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            return string.IsNullOrWhiteSpace(criteria) ? null : new CriteriaParser(criteria, parameters).ParseAll();
        }

        public static string ToString(CriteriaOperator criteria)
        {
            return criteria == null ? string.Empty : criteria.ToString();
        }

        public static void RegisterCustomFunction(ICustomFunctionOperator customFunction)
        {
            customFunctions[customFunction.Name] = customFunction;
        }

        public static ICustomFunctionOperator GetCustomFunction(string functionName)
        {
            ICustomFunctionOperator function;
            return functionName != null && customFunctions.TryGetValue(functionName, out function) ? function : null;
        }

        /// <summary>Hands the operator to the visitor's Visit for its kind; the visitor returns the operator that takes its place.</summary>
        public abstract CriteriaOperator Accept(ClientCriteriaVisitorBase visitor);

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            Write(text);
            return text.ToString();
        }

        internal abstract void Write(StringBuilder text);

        internal void WriteOperand(StringBuilder text)
        {
            bool group = this is BinaryOperator || this is GroupOperator;
            text.Append(group ? "(" : string.Empty);
            Write(text);
            text.Append(group ? ")" : string.Empty);
        }
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty()
        {
        }

        public OperandProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; set; }

        public override CriteriaOperator Accept(ClientCriteriaVisitorBase visitor)
        {
            return visitor.Visit(this);
        }

        internal override void Write(StringBuilder text)
        {
            text.Append('[').Append(PropertyName).Append(']');
        }
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue()
        {
        }

        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override CriteriaOperator Accept(ClientCriteriaVisitorBase visitor)
        {
            return visitor.Visit(this);
        }

        internal override void Write(StringBuilder text)
        {
            object value = Value;
            if (value == null || value is DBNull)
            {
                text.Append("null");
            }
            else if (value is string || value is char || value is Guid || value is Enum)
            {
                text.Append('\'').Append(Convert.ToString(value).Replace("'", "''")).Append('\'');
            }
            else if (value is bool flag)
            {
                text.Append(flag ? "True" : "False");
            }
            else if (value is DateTime date)
            {
                text.Append('#').Append(date.ToString(date.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append('#');
            }
            else if (value is decimal number)
            {
                text.Append(number.ToString(CultureInfo.InvariantCulture)).Append('m');
            }
            else
            {
                text.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }
    }

    /// <summary>
    /// This stub lists only Custom, Iif and IsNull; DevExpress also gives its built-in functions,
    /// such as Trim and Len, their own values here.
    /// </summary>
    public enum FunctionOperatorType
    {
        Custom,
        Iif,
        IsNull
    }

    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(FunctionOperatorType operatorType, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = operatorType;
            Operands = new CriteriaOperatorCollection();
            Operands.AddRange(operands);
        }

        public FunctionOperator(FunctionOperatorType operatorType, params CriteriaOperator[] operands)
            : this(operatorType, (IEnumerable<CriteriaOperator>)operands)
        {
        }

        /// <summary>A call of a registered custom function: the name goes first, as a value.</summary>
        public FunctionOperator(string customFunctionName, params CriteriaOperator[] operands)
            : this(FunctionOperatorType.Custom, operands)
        {
            Operands.Insert(0, new OperandValue(customFunctionName));
        }

        public FunctionOperatorType OperatorType { get; set; }

        public CriteriaOperatorCollection Operands { get; }

        public override CriteriaOperator Accept(ClientCriteriaVisitorBase visitor)
        {
            return visitor.Visit(this);
        }

        internal override void Write(StringBuilder text)
        {
            int first = 0;
            if (OperatorType == FunctionOperatorType.Custom)
            {
                text.Append(Operands.Count > 0 ? Convert.ToString(((OperandValue)Operands[0]).Value) : string.Empty);
                first = 1;
            }
            else
            {
                text.Append(OperatorType);
            }
            text.Append('(');
            for (int i = first; i < Operands.Count; i++)
            {
                text.Append(i > first ? ", " : string.Empty);
                Operands[i].Write(text);
            }
            text.Append(')');
        }
    }

    /// <summary>
    /// DevExpress also has bitwise And, Or and Xor operators, which this stub lacks.
    /// </summary>
    public enum BinaryOperatorType
    {
        Equal,
        NotEqual,
        Greater,
        Less,
        LessOrEqual,
        GreaterOrEqual,
        Like,
        Plus,
        Minus,
        Multiply,
        Divide,
        Modulo
    }

    public class BinaryOperator : CriteriaOperator
    {
        private static readonly string[] Symbols = { "=", "<>", ">", "<", "<=", ">=", "Like", "+", "-", "*", "/", "%" };

        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
            OperatorType = type;
        }

        public CriteriaOperator LeftOperand { get; set; }

        public CriteriaOperator RightOperand { get; set; }

        public BinaryOperatorType OperatorType { get; set; }

        public override CriteriaOperator Accept(ClientCriteriaVisitorBase visitor)
        {
            return visitor.Visit(this);
        }

        internal override void Write(StringBuilder text)
        {
            LeftOperand.WriteOperand(text);
            text.Append(' ').Append(Symbols[(int)OperatorType]).Append(' ');
            RightOperand.WriteOperand(text);
        }
    }

    public enum UnaryOperatorType
    {
        Minus,
        Plus,
        Not,
        IsNull
    }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand)
        {
            OperatorType = operatorType;
            Operand = operand;
        }

        public UnaryOperatorType OperatorType { get; set; }

        public CriteriaOperator Operand { get; set; }

        public override CriteriaOperator Accept(ClientCriteriaVisitorBase visitor)
        {
            return visitor.Visit(this);
        }

        internal override void Write(StringBuilder text)
        {
            switch (OperatorType)
            {
                case UnaryOperatorType.Not: text.Append("Not "); Operand.WriteOperand(text); break;
                case UnaryOperatorType.IsNull: Operand.WriteOperand(text); text.Append(" Is Null"); break;
                default: text.Append(OperatorType == UnaryOperatorType.Minus ? "-" : "+"); Operand.WriteOperand(text); break;
            }
        }
    }

    public enum GroupOperatorType
    {
        And,
        Or
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType operatorType, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = operatorType;
            Operands = new CriteriaOperatorCollection();
            Operands.AddRange(operands);
        }

        public GroupOperatorType OperatorType { get; set; }

        public CriteriaOperatorCollection Operands { get; }

        public override CriteriaOperator Accept(ClientCriteriaVisitorBase visitor)
        {
            return visitor.Visit(this);
        }

        internal override void Write(StringBuilder text)
        {
            for (int i = 0; i < Operands.Count; i++)
            {
                text.Append(i > 0 ? (OperatorType == GroupOperatorType.And ? " And " : " Or ") : string.Empty);
                Operands[i].WriteOperand(text);
            }
        }
    }

    public class CriteriaOperatorCollection : List<CriteriaOperator>
    {
    }

    /// <summary>
    /// Walks a criteria tree. Each Visit returns the operator that takes the visited one's place;
    /// by default operands are visited and the operator is rebuilt from what they return.
    /// </summary>
    public abstract class ClientCriteriaVisitorBase
    {
        public virtual CriteriaOperator Visit(OperandProperty theOperand)
        {
            return theOperand;
        }

        public virtual CriteriaOperator Visit(OperandValue theOperand)
        {
            return theOperand;
        }

        public virtual CriteriaOperator Visit(FunctionOperator theOperator)
        {
            return new FunctionOperator(theOperator.OperatorType, VisitAll(theOperator.Operands));
        }

        public virtual CriteriaOperator Visit(BinaryOperator theOperator)
        {
            return new BinaryOperator(theOperator.LeftOperand.Accept(this), theOperator.RightOperand.Accept(this), theOperator.OperatorType);
        }

        public virtual CriteriaOperator Visit(UnaryOperator theOperator)
        {
            return new UnaryOperator(theOperator.OperatorType, theOperator.Operand.Accept(this));
        }

        public virtual CriteriaOperator Visit(GroupOperator theOperator)
        {
            return new GroupOperator(theOperator.OperatorType, VisitAll(theOperator.Operands));
        }

        private List<CriteriaOperator> VisitAll(IEnumerable<CriteriaOperator> operands)
        {
            List<CriteriaOperator> visited = new List<CriteriaOperator>();
            foreach (CriteriaOperator operand in operands)
            {
                visited.Add(operand.Accept(this));
            }
            return visited;
        }
    }
}
