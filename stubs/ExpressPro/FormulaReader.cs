// Stands in for USP.Express.Pro (formula parser): reads a formula into evaluable nodes, by precedence
// (|| && comparisons + - * / % unary ^), with numbers, "text", variables by name or [name] and function calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using USP.Express.Pro.Exceptions;

namespace USP.Express.Pro
{
    internal class FormulaReader
    {
        /// <summary>A part of a formula; read gives the value of each variable.</summary>
        internal delegate object Node(Func<Variable, object> read);

        private static readonly string[] Comparisons = { "==", "!=", "<>", "<=", ">=", "=", "<", ">" };

        private readonly Parser parser;
        private readonly string text;
        private readonly List<Variable> used = new List<Variable>();
        private int pos;

        internal FormulaReader(Parser parser, string text)
        {
            this.parser = parser;
            this.text = text ?? string.Empty;
        }

        internal ExpressionTree Read()
        {
            Node root = Or();
            if (More())
                throw Error("Unexpected '" + text[pos] + "'");
            return new ExpressionTree(parser, root, used);
        }

        internal List<Variable> ReadUsed()
        {
            Read();
            return used;
        }

        private Node Or()
        {
            Node left = And();
            while (Accept("||"))
            {
                Node a = left, b = And();
                left = r => Values.ToBool(a(r)) || Values.ToBool(b(r));
            }
            return left;
        }

        private Node And()
        {
            Node left = Comparison();
            while (Accept("&&"))
            {
                Node a = left, b = Comparison();
                left = r => Values.ToBool(a(r)) && Values.ToBool(b(r));
            }
            return left;
        }

        private Node Comparison()
        {
            Node left = Sum();
            string op;
            while ((op = Comparisons.FirstOrDefault(Accept)) != null)
            {
                Node a = left, b = Sum();
                switch (op)
                {
                    case "<": left = r => Values.Compare(a(r), b(r)) < 0; break;
                    case ">": left = r => Values.Compare(a(r), b(r)) > 0; break;
                    case "<=": left = r => Values.Compare(a(r), b(r)) <= 0; break;
                    case ">=": left = r => Values.Compare(a(r), b(r)) >= 0; break;
                    case "!=": case "<>": left = r => Values.Compare(a(r), b(r)) != 0; break;
                    default: left = r => Values.Compare(a(r), b(r)) == 0; break;
                }
            }
            return left;
        }

        private Node Sum()
        {
            Node left = Product();
            while (true)
            {
                Node a = left;
                if (Accept("+")) { Node b = Product(); left = r => Values.Add(a(r), b(r)); }
                else if (Accept("-")) { Node b = Product(); left = r => Values.ToNumber(a(r)) - Values.ToNumber(b(r)); }
                else return left;
            }
        }

        private Node Product()
        {
            Node left = Unary();
            while (true)
            {
                Node a = left;
                if (Accept("*")) { Node b = Unary(); left = r => Values.ToNumber(a(r)) * Values.ToNumber(b(r)); }
                else if (Accept("/")) { Node b = Unary(); left = r => Values.ToNumber(a(r)) / Values.ToNumber(b(r)); }
                else if (Accept("%")) { Node b = Unary(); left = r => Values.ToNumber(a(r)) % Values.ToNumber(b(r)); }
                else return left;
            }
        }

        private Node Unary()
        {
            if (Accept("-")) { Node a = Unary(); return r => -Values.ToNumber(a(r)); }
            if (Accept("+")) { Node a = Unary(); return r => Values.ToNumber(a(r)); }
            if (Accept("!")) { Node a = Unary(); return r => !Values.ToBool(a(r)); }
            Node left = Primary();
            if (!Accept("^"))
                return left;
            Node exponent = Unary();
            return r => (decimal)Math.Pow((double)Values.ToNumber(left(r)), (double)Values.ToNumber(exponent(r)));
        }

        private Node Primary()
        {
            if (!More())
                throw Error("Missing operand");
            if (Accept("("))
            {
                Node inner = Or();
                Expect(")");
                return inner;
            }
            char c = text[pos];
            if (c == '"')
            {
                int end = text.IndexOf('"', pos + 1);
                if (end < 0)
                    throw Error("Unterminated text");
                string literal = text.Substring(pos + 1, end - pos - 1);
                pos = end + 1;
                return r => literal;
            }
            if (char.IsDigit(c) || c == '.')
            {
                int start = pos;
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
                    pos++;
                if (!decimal.TryParse(text.Substring(start, pos - start), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number))
                    throw Error("Bad number");
                return r => number;
            }
            if (c == '[')
            {
                int end = text.IndexOf(']', pos + 1);
                if (end < 0)
                    throw Error("Missing ']'");
                string bracketed = text.Substring(pos + 1, end - pos - 1).Trim();
                pos = end + 1;
                return VariableNode(bracketed);
            }
            if (char.IsLetter(c) || c == '_')
            {
                int start = pos;
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.'))
                    pos++;
                string name = text.Substring(start, pos - start);
                return Accept("(") ? Call(name) : VariableNode(name);
            }
            throw Error("Unexpected '" + c + "'");
        }

        private Node VariableNode(string name)
        {
            int index = parser.Variables.Search(name);
            if (index < 0)
                throw new UnknownVariablesException(name);
            Variable variable = parser.Variables[index];
            if (!used.Contains(variable))
                used.Add(variable);
            return r => Values.Normalize(r(variable));
        }

        private Node Call(string name)
        {
            if (!(parser.Functions[name] is Function function))
                throw Error("Unknown function " + name);
            var arguments = new List<Node>();
            if (!Accept(")"))
            {
                do arguments.Add(Or()); while (Accept(","));
                Expect(")");
            }
            if (arguments.Count != 1 && !function.MultArgsSupported(arguments.Count))
                throw new InvalidArgumentException("Wrong number of arguments for " + name);
            return r =>
            {
                object[] values = arguments.Select(a => a(r)).ToArray();
                for (int i = 0; i < values.Length; i++)
                    if (values[i] != null && !function.InputTypeSupported(values[i].GetType(), i))
                        throw new InvalidArgumentException("Invalid argument " + (i + 1) + " for " + name);
                return Values.Normalize(function.Evaluate(values));
            };
        }

        private bool More()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                pos++;
            return pos < text.Length;
        }

        private bool Accept(string token)
        {
            if (!More() || string.CompareOrdinal(text, pos, token, 0, token.Length) != 0)
                return false;
            pos += token.Length;
            return true;
        }

        private void Expect(string token)
        {
            if (!Accept(token))
                throw Error("Expected '" + token + "'");
        }

        private EvaluateException Error(string message) =>
            new EvaluateException(message + " at position " + (pos + 1));
    }
}
