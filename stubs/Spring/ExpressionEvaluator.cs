// Stand-in for Spring.NET (Spring.Expressions): evaluates an arithmetic expression (numbers, + - * /,
// parentheses, unary minus) whose names are the root object's properties or, written #name, the
// given variables. Numbers are computed as decimal.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace Spring.Expressions
{
    public static class ExpressionEvaluator
    {
        public static object GetValue(object root, string expression, IDictionary variables)
        {
            var parser = new Parser(expression, root, variables);
            var value = parser.Sum();
            parser.SkipSpaces();
            if (parser.Position < expression.Length)
                throw new FormatException("Unexpected '" + expression[parser.Position] + "' in expression: " + expression);
            // The result is always a decimal here, where Spring.NET gives the operands' own
            // numeric type.
            return value;
        }

        class Parser
        {
            readonly string text;
            readonly object root;
            readonly IDictionary variables;

            public Parser(string text, object root, IDictionary variables)
            {
                this.text = text;
                this.root = root;
                this.variables = variables;
            }

            public int Position { get; private set; }

            public decimal Sum()
            {
                var value = Product();
                while (Accept('+') || Accept('-'))
                    value = text[Position - 1] == '+' ? value + Product() : value - Product();
                return value;
            }

            decimal Product()
            {
                var value = Unary();
                while (Accept('*') || Accept('/'))
                    value = text[Position - 1] == '*' ? value * Unary() : value / Unary();
                return value;
            }

            decimal Unary()
            {
                if (Accept('-'))
                    return -Unary();
                if (Accept('+'))
                    return Unary();
                if (Accept('('))
                {
                    var value = Sum();
                    if (!Accept(')'))
                        throw new FormatException("Missing ')' in expression: " + text);
                    return value;
                }
                var isVariable = Accept('#');
                SkipSpaces();
                var start = Position;
                if (!isVariable && start < text.Length && (char.IsDigit(text[start]) || text[start] == '.'))
                {
                    while (Position < text.Length && (char.IsDigit(text[Position]) || text[Position] == '.'))
                        Position++;
                    return decimal.Parse(text.Substring(start, Position - start), CultureInfo.InvariantCulture);
                }
                while (Position < text.Length && (char.IsLetterOrDigit(text[Position]) || text[Position] == '_'))
                    Position++;
                if (Position == start)
                    throw new FormatException("Value expected at " + start + " in expression: " + text);
                var name = text.Substring(start, Position - start);
                return Convert.ToDecimal(isVariable ? Variable(name) : Property(name), CultureInfo.InvariantCulture);
            }

            object Variable(string name)
            {
                if (variables == null || !variables.Contains(name))
                    throw new InvalidOperationException("Unknown variable #" + name);
                return variables[name];
            }

            object Property(string name)
            {
                var property = root?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                    throw new InvalidOperationException("Unknown property " + name);
                return property.GetValue(root, null);
            }

            bool Accept(char c)
            {
                SkipSpaces();
                if (Position < text.Length && text[Position] == c)
                {
                    Position++;
                    return true;
                }
                return false;
            }

            public void SkipSpaces()
            {
                while (Position < text.Length && char.IsWhiteSpace(text[Position]))
                    Position++;
            }
        }
    }
}
