// Stand-in for DevExpress Data.Filtering: the parser of the criteria language into a
// CriteriaOperator tree. Precedence, lowest first: Or, And, Not, comparisons (= == <> != < >
// <= >= Like, Is [Not] Null), + -, * / %, unary - +. Operands: [Property], [Property].[Path] or
// Property.Path, ? (the next parameter's value), 'text', numbers, #date#, True, False, null, (expression) and Function(arguments); Iif and
// IsNull are built in, any other name is a custom function.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.Data.Filtering
{
    internal class CriteriaParser
    {
        private readonly string text;
        private readonly object[] parameters;
        private int position;
        private int parameterIndex;

        public CriteriaParser(string text, object[] parameters)
        {
            this.text = text;
            this.parameters = parameters ?? new object[0];
        }

        public CriteriaOperator ParseAll()
        {
            CriteriaOperator result = ParseOr();
            SkipSpaces();
            if (position < text.Length)
            {
                throw Error("unexpected '" + text.Substring(position) + "'");
            }
            return result;
        }

        private CriteriaOperator ParseOr()
        {
            CriteriaOperator left = ParseAnd();
            List<CriteriaOperator> operands = new List<CriteriaOperator> { left };
            while (TakeWord("Or") || Take("||"))
            {
                operands.Add(ParseAnd());
            }
            return operands.Count == 1 ? left : new GroupOperator(GroupOperatorType.Or, operands);
        }

        private CriteriaOperator ParseAnd()
        {
            CriteriaOperator left = ParseNot();
            List<CriteriaOperator> operands = new List<CriteriaOperator> { left };
            while (TakeWord("And") || Take("&&"))
            {
                operands.Add(ParseNot());
            }
            return operands.Count == 1 ? left : new GroupOperator(GroupOperatorType.And, operands);
        }

        private CriteriaOperator ParseNot()
        {
            if (TakeWord("Not") || (Peek("!") && !Peek("!=") && Take("!")))
            {
                return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            }
            return ParseComparison();
        }

        private CriteriaOperator ParseComparison()
        {
            CriteriaOperator left = ParseAdditive();
            if (TakeWord("Is"))
            {
                bool not = TakeWord("Not");
                if (!TakeWord("Null"))
                {
                    throw Error("Null expected after Is");
                }
                CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
            }
            BinaryOperatorType type;
            if (Take("==") || Take("="))
            {
                type = BinaryOperatorType.Equal;
            }
            else if (Take("<>") || Take("!="))
            {
                type = BinaryOperatorType.NotEqual;
            }
            else if (Take("<="))
            {
                type = BinaryOperatorType.LessOrEqual;
            }
            else if (Take(">="))
            {
                type = BinaryOperatorType.GreaterOrEqual;
            }
            else if (Take("<"))
            {
                type = BinaryOperatorType.Less;
            }
            else if (Take(">"))
            {
                type = BinaryOperatorType.Greater;
            }
            else if (TakeWord("Like"))
            {
                type = BinaryOperatorType.Like;
            }
            else
            {
                return left;
            }
            return new BinaryOperator(left, ParseAdditive(), type);
        }

        private CriteriaOperator ParseAdditive()
        {
            CriteriaOperator left = ParseMultiplicative();
            while (true)
            {
                if (Take("+"))
                {
                    left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Plus);
                }
                else if (Take("-"))
                {
                    left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Minus);
                }
                else
                {
                    return left;
                }
            }
        }

        private CriteriaOperator ParseMultiplicative()
        {
            CriteriaOperator left = ParseUnary();
            while (true)
            {
                if (Take("*"))
                {
                    left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Multiply);
                }
                else if (Take("/"))
                {
                    left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Divide);
                }
                else if (Take("%"))
                {
                    left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Modulo);
                }
                else
                {
                    return left;
                }
            }
        }

        private CriteriaOperator ParseUnary()
        {
            if (Take("-"))
            {
                CriteriaOperator operand = ParseUnary();
                OperandValue value = operand as OperandValue;
                if (value != null && value.Value is decimal number)
                {
                    return new OperandValue(-number);
                }
                if (value != null && value.Value is int integer)
                {
                    return new OperandValue(-integer);
                }
                if (value != null && value.Value is double real)
                {
                    return new OperandValue(-real);
                }
                return new UnaryOperator(UnaryOperatorType.Minus, operand);
            }
            if (Take("+"))
            {
                return new UnaryOperator(UnaryOperatorType.Plus, ParseUnary());
            }
            return ParsePrimary();
        }

        private CriteriaOperator ParsePrimary()
        {
            SkipSpaces();
            if (position >= text.Length)
            {
                throw Error("operand expected");
            }
            char c = text[position];
            if (c == '(')
            {
                position++;
                CriteriaOperator inner = ParseOr();
                Expect(")");
                return inner;
            }
            if (c == '[')
            {
                string name = string.Empty;
                do
                {
                    int end = text.IndexOf(']', position);
                    if (end < 0)
                    {
                        throw Error("] expected");
                    }
                    name += (name.Length > 0 ? "." : string.Empty) + text.Substring(position + 1, end - position - 1);
                    position = end + 1;
                }
                while (position + 1 < text.Length && text[position] == '.' && text[position + 1] == '[' && ++position > 0);
                return new OperandProperty(name);
            }
            if (c == '?')
            {
                position++;
                return new OperandValue(parameterIndex < parameters.Length ? parameters[parameterIndex++] : null);
            }
            if (c == '\'')
            {
                return new OperandValue(ReadString());
            }
            if (c == '#')
            {
                int end = text.IndexOf('#', position + 1);
                if (end < 0)
                {
                    throw Error("# expected");
                }
                string date = text.Substring(position + 1, end - position - 1);
                position = end + 1;
                return new OperandValue(DateTime.Parse(date, CultureInfo.InvariantCulture));
            }
            if (char.IsDigit(c) || (c == '.' && position + 1 < text.Length && char.IsDigit(text[position + 1])))
            {
                return new OperandValue(ReadNumber());
            }
            if (char.IsLetter(c) || c == '_' || c == '^')
            {
                string name = ReadName();
                SkipSpaces();
                if (position < text.Length && text[position] == '(')
                {
                    position++;
                    return ParseFunction(name);
                }
                if (string.Equals(name, "True", StringComparison.OrdinalIgnoreCase))
                {
                    return new OperandValue(true);
                }
                if (string.Equals(name, "False", StringComparison.OrdinalIgnoreCase))
                {
                    return new OperandValue(false);
                }
                if (string.Equals(name, "null", StringComparison.OrdinalIgnoreCase))
                {
                    return new OperandValue(null);
                }
                return new OperandProperty(name);
            }
            throw Error("unexpected '" + c + "'");
        }

        private CriteriaOperator ParseFunction(string name)
        {
            List<CriteriaOperator> operands = new List<CriteriaOperator>();
            if (!Take(")"))
            {
                do
                {
                    operands.Add(ParseOr());
                }
                while (Take(","));
                Expect(")");
            }
            FunctionOperatorType type;
            // Names other than Iif and IsNull become custom calls in this stub, while DevExpress
            // parses its built-in functions, such as Trim and Len, to their own operator types.
            if (Enum.TryParse(name, true, out type) && type != FunctionOperatorType.Custom)
            {
                return new FunctionOperator(type, operands);
            }
            return new FunctionOperator(name, operands.ToArray());
        }

        private string ReadString()
        {
            position++;
            System.Text.StringBuilder value = new System.Text.StringBuilder();
            while (position < text.Length)
            {
                char c = text[position++];
                if (c == '\'')
                {
                    if (position < text.Length && text[position] == '\'')
                    {
                        value.Append('\'');
                        position++;
                        continue;
                    }
                    return value.ToString();
                }
                value.Append(c);
            }
            throw Error("' expected");
        }

        private object ReadNumber()
        {
            int start = position;
            while (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.'))
            {
                position++;
            }
            string number = text.Substring(start, position - start);
            char suffix = position < text.Length ? char.ToLowerInvariant(text[position]) : '\0';
            if (suffix == 'm')
            {
                position++;
                return decimal.Parse(number, CultureInfo.InvariantCulture);
            }
            // Both suffixes give a double in this stub; DevExpress reads a number with an f suffix
            // as a float.
            if (suffix == 'd' || suffix == 'f')
            {
                position++;
                return double.Parse(number, CultureInfo.InvariantCulture);
            }
            // In this stub a number with a point and no suffix is a decimal, for example 1.5;
            // DevExpress reads such a literal as a double.
            if (number.IndexOf('.') >= 0)
            {
                return decimal.Parse(number, CultureInfo.InvariantCulture);
            }
            int integer;
            if (int.TryParse(number, NumberStyles.None, CultureInfo.InvariantCulture, out integer))
            {
                return integer;
            }
            return long.Parse(number, CultureInfo.InvariantCulture);
        }

        private string ReadName()
        {
            int start = position;
            while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_' || text[position] == '.' || text[position] == '^'))
            {
                position++;
            }
            return text.Substring(start, position - start);
        }

        private void SkipSpaces()
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
            {
                position++;
            }
        }

        private bool Peek(string token)
        {
            SkipSpaces();
            return string.CompareOrdinal(text, position, token, 0, token.Length) == 0;
        }

        private bool Take(string token)
        {
            if (!Peek(token))
            {
                return false;
            }
            position += token.Length;
            return true;
        }

        /// <summary>Takes a keyword when it stands as a whole word.</summary>
        private bool TakeWord(string word)
        {
            SkipSpaces();
            int end = position + word.Length;
            if (end > text.Length || string.Compare(text, position, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0)
            {
                return false;
            }
            if (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_' || text[end] == '('))
            {
                return false;
            }
            position = end;
            return true;
        }

        private void Expect(string token)
        {
            if (!Take(token))
            {
                throw Error(token + " expected");
            }
        }

        private Exception Error(string message)
        {
            return new CriteriaParserException(message + " at " + position + " in: " + text);
        }
    }

    public class CriteriaParserException : Exception
    {
        public CriteriaParserException(string message) : base(message)
        {
        }
    }
}
