// Stand-in for DevExpress XtraReports (not served by any registry): the evaluator of the criteria
// language that the reports write in calculated fields, expression bindings and summaries:
// [field.paths], parameters, literals, arithmetic, comparisons, logic, Iif, the string and
// conversion functions the reports call, aggregates over the rows in scope, and the custom
// functions registered with CriteriaOperator.RegisterCustomFunction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using DevExpress.Data.Filtering;

namespace DevExpress.XtraReports.UI
{
    internal interface IExpressionContext
    {
        object Field(string path);

        object Parameter(string name);

        /// <summary>The rows an aggregate such as Sum([x]) runs over, each as its own context.</summary>
        IEnumerable<IExpressionContext> AggregateRows { get; }

        object CurrentRow { get; }
    }

    internal abstract class ReportExpression
    {
        private static readonly Dictionary<string, ReportExpression> Cache = new Dictionary<string, ReportExpression>();
        private static readonly string[] Aggregates = { "sum", "count", "avg", "min", "max" };

        public abstract object Evaluate(IExpressionContext context);

        public virtual bool IsAggregate => false;

        public static ReportExpression Parse(string text)
        {
            lock (Cache)
            {
                if (!Cache.TryGetValue(text, out var parsed))
                    Cache[text] = parsed = new Parser(text).ParseAll();
                return parsed;
            }
        }

        public static object Evaluate(string text, IExpressionContext context)
            => string.IsNullOrWhiteSpace(text) ? null : Parse(text).Evaluate(context);

        private sealed class Constant : ReportExpression
        {
            private readonly object value;
            public Constant(object value) { this.value = value; }
            public override object Evaluate(IExpressionContext context) => value;
        }

        private sealed class FieldRef : ReportExpression
        {
            private readonly string path;
            public FieldRef(string path) { this.path = path; }
            public override object Evaluate(IExpressionContext context) => context.Field(path);
        }

        private sealed class ParameterRef : ReportExpression
        {
            private readonly string name;
            public ParameterRef(string name) { this.name = name; }
            public override object Evaluate(IExpressionContext context) => name == null ? null : context.Parameter(name);
        }

        private sealed class SelfRef : ReportExpression
        {
            public override object Evaluate(IExpressionContext context) => context.CurrentRow;
        }

        private sealed class Unary : ReportExpression
        {
            private readonly string op;
            private readonly ReportExpression operand;
            public Unary(string op, ReportExpression operand) { this.op = op; this.operand = operand; }

            public override object Evaluate(IExpressionContext context)
            {
                var v = operand.Evaluate(context);
                if (v == null) return null;
                if (op == "!") return !ToBool(v);
                return Arithmetic("-", 0, v);
            }
        }

        private sealed class Binary : ReportExpression
        {
            private readonly string op;
            private readonly ReportExpression left, right;
            public Binary(string op, ReportExpression left, ReportExpression right) { this.op = op; this.left = left; this.right = right; }

            public override object Evaluate(IExpressionContext context)
            {
                if (op == "&&") return ToBool(left.Evaluate(context)) && ToBool(right.Evaluate(context));
                if (op == "||") return ToBool(left.Evaluate(context)) || ToBool(right.Evaluate(context));
                var a = left.Evaluate(context);
                var b = right.Evaluate(context);
                switch (op)
                {
                    case "==": return ValuesEqual(a, b);
                    case "!=": return !ValuesEqual(a, b);
                    case "<": return a != null && b != null && Compare(a, b) < 0;
                    case ">": return a != null && b != null && Compare(a, b) > 0;
                    case "<=": return a != null && b != null && Compare(a, b) <= 0;
                    case ">=": return a != null && b != null && Compare(a, b) >= 0;
                }
                if (a == null || b == null) return null;
                if (op == "+" && (a is string || b is string)) return Convert.ToString(a, CultureInfo.CurrentCulture) + Convert.ToString(b, CultureInfo.CurrentCulture);
                return Arithmetic(op, a, b);
            }
        }

        private sealed class Function : ReportExpression
        {
            private readonly string name;
            private readonly List<ReportExpression> args;
            public Function(string name, List<ReportExpression> args) { this.name = name; this.args = args; }

            /// <summary>Min and Max of two values are the smaller and the greater of them, not aggregates.</summary>
            public override bool IsAggregate => Aggregates.Contains(name.ToLowerInvariant()) && args.Count < 2;

            public override object Evaluate(IExpressionContext context)
            {
                var lower = name.ToLowerInvariant();
                if (lower == "iif") return EvaluateIif(context);
                if (IsAggregate) return Aggregate(lower, context);
                var values = args.Select(a => a.Evaluate(context)).ToArray();
                var custom = CustomFunction(name);
                if (custom != null) return custom.Evaluate(values);
                return BuiltIn(lower, values);
            }

            private object EvaluateIif(IExpressionContext context)
            {
                int i = 0;
                for (; i + 1 < args.Count; i += 2)
                    if (ToBool(args[i].Evaluate(context))) return args[i + 1].Evaluate(context);
                return i < args.Count ? args[i].Evaluate(context) : null;
            }

            private object Aggregate(string function, IExpressionContext context)
            {
                var rows = context.AggregateRows ?? new[] { context };
                var values = args.Count == 0 ? rows.Select(r => r.CurrentRow).ToList() : rows.Select(r => args[0].Evaluate(r)).Where(v => v != null).ToList();
                switch (function)
                {
                    case "count": return values.Count;
                    case "sum": return values.Aggregate((object)0, (s, v) => Arithmetic("+", s, v));
                    case "avg": return values.Count == 0 ? null : Arithmetic("/", values.Aggregate((object)0, (s, v) => Arithmetic("+", s, v)), values.Count);
                    case "min": return values.Count == 0 ? null : values.Aggregate((m, v) => Compare(v, m) < 0 ? v : m);
                    default: return values.Count == 0 ? null : values.Aggregate((m, v) => Compare(v, m) > 0 ? v : m);
                }
            }
        }

        /// <summary>The built-in function of this lower-case name (Trim, ToInt, IsNullOrEmpty...) over its argument values.</summary>
        internal static object BuiltIn(string name, object[] v)
        {
            object A(int i) => i < v.Length ? v[i] : null;
            string S(int i) => A(i) == null ? null : Convert.ToString(A(i), CultureInfo.CurrentCulture);
            switch (name)
            {
                case "isnull": return v.Length == 1 ? (object)(A(0) == null) : A(0) ?? A(1);
                case "isnullorempty": return string.IsNullOrEmpty(S(0));
                case "trim": return S(0)?.Trim();
                case "upper": return S(0)?.ToUpper();
                case "lower": return S(0)?.ToLower();
                case "len": return S(0)?.Length;
                case "concat": return string.Concat(v.Select(x => Convert.ToString(x, CultureInfo.CurrentCulture)));
                case "substring": return S(0) == null ? null : v.Length > 2 ? S(0).Substring(Convert.ToInt32(A(1)), Convert.ToInt32(A(2))) : S(0).Substring(Convert.ToInt32(A(1)));
                case "replace": return S(0)?.Replace(S(1), S(2));
                case "contains": return S(0) != null && S(0).Contains(S(1));
                case "startswith": return S(0) != null && S(0).StartsWith(S(1));
                case "endswith": return S(0) != null && S(0).EndsWith(S(1));
                case "tostr": return S(0);
                case "min": return A(0) == null || A(1) == null ? null : Compare(A(0), A(1)) <= 0 ? A(0) : A(1);
                case "max": return A(0) == null || A(1) == null ? null : Compare(A(0), A(1)) >= 0 ? A(0) : A(1);
                case "toint": return A(0) == null ? null : (object)Convert.ToInt32(A(0) is Enum ? Convert.ToInt64(A(0)) : A(0), CultureInfo.CurrentCulture);
                case "tolong": return A(0) == null ? null : (object)Convert.ToInt64(A(0), CultureInfo.CurrentCulture);
                case "todecimal": return A(0) == null ? null : (object)Convert.ToDecimal(A(0), CultureInfo.CurrentCulture);
                case "todouble": return A(0) == null ? null : (object)Convert.ToDouble(A(0), CultureInfo.CurrentCulture);
                case "tofloat": return A(0) == null ? null : (object)Convert.ToSingle(A(0), CultureInfo.CurrentCulture);
                case "abs": return A(0) == null ? null : (object)Math.Abs(Convert.ToDecimal(A(0)));
                case "round": return A(0) == null ? null : (object)Math.Round(Convert.ToDecimal(A(0)), v.Length > 1 ? Convert.ToInt32(A(1)) : 0);
                case "now": return DateTime.Now;
                case "today": case "localdatetimetoday": return DateTime.Today;
                case "getyear": return Convert.ToDateTime(A(0)).Year;
                case "getmonth": return Convert.ToDateTime(A(0)).Month;
                case "getday": return Convert.ToDateTime(A(0)).Day;
                case "getdate": return Convert.ToDateTime(A(0)).Date;
            }
            throw new InvalidOperationException("Función desconocida en la expresión: " + name);
        }

        /// <summary>The function that CriteriaOperator.RegisterCustomFunction registered under this name.</summary>
        private static ICustomFunctionOperator CustomFunction(string name)
        {
            var type = typeof(ICustomFunctionOperator).Assembly.GetType("DevExpress.Data.Filtering.CriteriaOperator");
            var lookup = type?.GetMethod("GetCustomFunction", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
            return lookup?.Invoke(null, new object[] { name }) as ICustomFunctionOperator;
        }

        public static bool ToBool(object v)
        {
            if (v == null) return false;
            if (v is bool b) return b;
            if (v is string s) return bool.TryParse(s, out var parsed) && parsed;
            return Convert.ToDecimal(v) != 0;
        }

        private static bool IsNumber(object v) => v is byte || v is sbyte || v is short || v is ushort || v is int || v is uint
            || v is long || v is ulong || v is float || v is double || v is decimal || v is Enum;

        public static bool ValuesEqual(object a, object b)
        {
            if (a == null || b == null) return a == null && b == null;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(Numeric(a)) == Convert.ToDecimal(Numeric(b));
            // An enum against a name compares values, so a name that shares its value with another (an alias) matches too.
            if (a is Enum && b is string || a is string && b is Enum) return EnumValue(a is Enum ? a : b, a is Enum ? (string)b : (string)a);
            if (a is Enum || b is Enum) return string.Equals(a.ToString(), b.ToString());
            return Equals(a, b) || (a.GetType() != b.GetType() && string.Equals(Convert.ToString(a), Convert.ToString(b)));
        }

        private static object Numeric(object v) => v is Enum ? Convert.ToInt64(v) : v;

        private static bool EnumValue(object value, string name)
            => Enum.GetNames(value.GetType()).Contains(name) ? Convert.ToInt64(value) == Convert.ToInt64(Enum.Parse(value.GetType(), name)) : string.Equals(value.ToString(), name);

        public static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(Numeric(a)).CompareTo(Convert.ToDouble(Numeric(b)));
            if (a.GetType() == b.GetType() && a is IComparable c) return c.CompareTo(b);
            return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
        }

        public static object Arithmetic(string op, object a, object b)
        {
            a = Numeric(a); b = Numeric(b);
            if (a is double || b is double || a is float || b is float)
            {
                double x = Convert.ToDouble(a), y = Convert.ToDouble(b);
                switch (op) { case "+": return x + y; case "-": return x - y; case "*": return x * y; case "/": return x / y; default: return x % y; }
            }
            if (a is decimal || b is decimal || op == "/")
            {
                decimal x = Convert.ToDecimal(a), y = Convert.ToDecimal(b);
                switch (op) { case "+": return x + y; case "-": return x - y; case "*": return x * y; case "/": return x / y; default: return x % y; }
            }
            long p = Convert.ToInt64(a), q = Convert.ToInt64(b);
            object result;
            switch (op) { case "+": result = p + q; break; case "-": result = p - q; break; case "*": result = p * q; break; default: result = p % q; break; }
            return (long)result >= int.MinValue && (long)result <= int.MaxValue && !(a is long) && !(b is long) ? (object)(int)(long)result : result;
        }

        private sealed class Parser
        {
            private readonly string text;
            private int pos;

            public Parser(string text) { this.text = text; }

            public ReportExpression ParseAll()
            {
                var e = ParseOr();
                Skip();
                if (pos < text.Length) throw Error("texto sobrante");
                return e;
            }

            private Exception Error(string what) => new FormatException("Expresión no válida (" + what + " en " + pos + "): " + text);

            private void Skip() { while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++; }

            private bool Eat(string token)
            {
                Skip();
                if (string.Compare(text, pos, token, 0, token.Length, StringComparison.Ordinal) != 0) return false;
                pos += token.Length;
                return true;
            }

            private bool EatWord(string word)
            {
                Skip();
                if (string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
                int end = pos + word.Length;
                if (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_')) return false;
                pos = end;
                return true;
            }

            private ReportExpression ParseOr()
            {
                var left = ParseAnd();
                while (Eat("||") || EatWord("Or")) left = new Binary("||", left, ParseAnd());
                return left;
            }

            private ReportExpression ParseAnd()
            {
                var left = ParseNot();
                while (Eat("&&") || EatWord("And")) left = new Binary("&&", left, ParseNot());
                return left;
            }

            private ReportExpression ParseNot()
            {
                Skip();
                if (EatWord("Not") || (pos < text.Length && text[pos] == '!' && (pos + 1 >= text.Length || text[pos + 1] != '=') && Eat("!")))
                    return new Unary("!", ParseNot());
                return ParseComparison();
            }

            private ReportExpression ParseComparison()
            {
                var left = ParseAdditive();
                foreach (var op in new[] { "==", "!=", "<>", "<=", ">=", "=", "<", ">" })
                    if (Eat(op))
                        return new Binary(op == "=" ? "==" : op == "<>" ? "!=" : op, left, ParseAdditive());
                return left;
            }

            private ReportExpression ParseAdditive()
            {
                var left = ParseMultiplicative();
                while (true)
                {
                    if (Eat("+")) left = new Binary("+", left, ParseMultiplicative());
                    else if (Eat("-")) left = new Binary("-", left, ParseMultiplicative());
                    else return left;
                }
            }

            private ReportExpression ParseMultiplicative()
            {
                var left = ParseUnary();
                while (true)
                {
                    if (Eat("*")) left = new Binary("*", left, ParseUnary());
                    else if (Eat("/")) left = new Binary("/", left, ParseUnary());
                    else if (Eat("%")) left = new Binary("%", left, ParseUnary());
                    else return left;
                }
            }

            private ReportExpression ParseUnary()
            {
                if (Eat("-")) return new Unary("-", ParseUnary());
                if (Eat("+")) return ParseUnary();
                return ParsePrimary();
            }

            private ReportExpression ParsePrimary()
            {
                Skip();
                if (pos >= text.Length) throw Error("fin inesperado");
                char c = text[pos];
                if (c == '(')
                {
                    pos++;
                    var inner = ParseOr();
                    if (!Eat(")")) throw Error("falta )");
                    return inner;
                }
                if (c == '[') return new FieldRef(ReadBracketPath());
                if (c == '\'') return new Constant(ReadString());
                if (c == '#') return new Constant(ReadDate());
                if (c == '?')
                {
                    pos++;
                    var name = ReadIdentifier();
                    return new ParameterRef(string.IsNullOrEmpty(name) ? null : name);
                }
                if (char.IsDigit(c) || c == '.') return new Constant(ReadNumber());
                var word = ReadIdentifier();
                if (string.IsNullOrEmpty(word)) throw Error("símbolo inesperado '" + c + "'");
                if (Eat("("))
                {
                    var args = new List<ReportExpression>();
                    if (!Eat(")"))
                    {
                        do args.Add(ParseOr()); while (Eat(","));
                        if (!Eat(")")) throw Error("falta )");
                    }
                    return new Function(word, args);
                }
                switch (word.ToLowerInvariant())
                {
                    case "true": return new Constant(true);
                    case "false": return new Constant(false);
                    case "null": return new Constant(null);
                    case "self": return new SelfRef();
                }
                while (Eat(".")) word += "." + ReadIdentifier();
                return new FieldRef(word);
            }

            private string ReadBracketPath()
            {
                var path = new StringBuilder();
                do
                {
                    Skip();
                    if (pos >= text.Length || text[pos] != '[') throw Error("falta [");
                    int end = text.IndexOf(']', pos);
                    if (end < 0) throw Error("falta ]");
                    if (path.Length > 0) path.Append('.');
                    path.Append(text, pos + 1, end - pos - 1);
                    pos = end + 1;
                }
                while (pos + 1 < text.Length && text[pos] == '.' && text[pos + 1] == '[' && ++pos > 0);
                return path.ToString();
            }

            private string ReadIdentifier()
            {
                Skip();
                int start = pos;
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '-' && pos > start && pos + 1 < text.Length && char.IsLetter(text[pos + 1]) && IsFunctionAhead()))
                    pos++;
                return text.Substring(start, pos - start);
            }

            // Allows custom function names such as "se-NumALetra(" while keeping a-b a subtraction.
            private bool IsFunctionAhead()
            {
                int p = pos + 1;
                while (p < text.Length && (char.IsLetterOrDigit(text[p]) || text[p] == '_' || text[p] == '-')) p++;
                return p < text.Length && text[p] == '(';
            }

            private string ReadString()
            {
                var s = new StringBuilder();
                pos++;
                while (pos < text.Length)
                {
                    if (text[pos] == '\'')
                    {
                        if (pos + 1 < text.Length && text[pos + 1] == '\'') { s.Append('\''); pos += 2; continue; }
                        pos++;
                        return s.ToString();
                    }
                    s.Append(text[pos++]);
                }
                throw Error("falta '");
            }

            private DateTime ReadDate()
            {
                int end = text.IndexOf('#', pos + 1);
                if (end < 0) throw Error("falta #");
                var s = text.Substring(pos + 1, end - pos - 1);
                pos = end + 1;
                return DateTime.Parse(s, CultureInfo.InvariantCulture);
            }

            private object ReadNumber()
            {
                int start = pos;
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
                var s = text.Substring(start, pos - start);
                char suffix = pos < text.Length ? char.ToLowerInvariant(text[pos]) : '\0';
                if ("mdfl".IndexOf(suffix) >= 0 && suffix != '\0') pos++;
                switch (suffix)
                {
                    case 'm': return decimal.Parse(s, CultureInfo.InvariantCulture);
                    case 'd': return double.Parse(s, CultureInfo.InvariantCulture);
                    case 'f': return float.Parse(s, CultureInfo.InvariantCulture);
                    case 'l': return long.Parse(s, CultureInfo.InvariantCulture);
                }
                if (s.Contains(".")) return double.Parse(s, CultureInfo.InvariantCulture);
                return int.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out var i) ? (object)i : long.Parse(s, CultureInfo.InvariantCulture);
            }
        }
    }
}
