// Stands in for USP.Express.Pro (formula parser): parses formulas over its variables and functions,
// evaluates them, and checks formulas for circular references through the variables' own formulas.
using System;
using System.Collections;
using System.Collections.Generic;
using USP.Express.Pro.Exceptions;
using USP.Express.Pro.Functions;

namespace USP.Express.Pro
{
    public class Parser
    {
        private ExpressionTree last;

        public Parser()
        {
            AddFunction("ABS", new AbsFunction());
            AddFunction("AVERAGE", new AverageFunction());
            AddFunction("CEILING", new CeilingFunction());
            AddFunction("COUNT", new CountFunction());
            AddFunction("EXP", new ExpFunction());
            AddFunction("FLOOR", new FloorFunction());
            AddFunction("FORMAT", new FormatFunction());
            AddFunction("LN", new LnFunction());
            AddFunction("LOG10", new Log10Function());
            AddFunction("LOG", new LogFunction());
            AddFunction("MAX", new MaxFunction());
            AddFunction("MIN", new MinFunction());
            AddFunction("NEG", new NegFunction());
            AddFunction("POWER", new PowerFunction());
            AddFunction("RANDOM", new RandomFunction());
            AddFunction("ROUND", new RoundFunction());
            AddFunction("SQRT", new SqrtFunction());
            AddFunction("SUM", new SumFunction());
        }

        public VariablesCollection Variables { get; } = new VariablesCollection();

        /// <summary>Functions by the name formulas call them with, in any case.</summary>
        public Hashtable Functions { get; } = new Hashtable(StringComparer.OrdinalIgnoreCase);

        /// <summary>The messages of the last parse that failed.</summary>
        public ArrayList Errors { get; } = new ArrayList();

        public int ErrorCount => Errors.Count;

        public void AddFunction(string name, Function function)
        {
            function.Key = function.Key ?? name;
            Functions[name] = function;
        }

        public ExpressionTree Parse(string formula) => Parse(formula, false);

        /// <summary>
        /// The tree of the formula. On an error it throws when throwErrors is set; otherwise it keeps
        /// the message in Errors and returns null.
        /// </summary>
        public ExpressionTree Parse(string formula, bool throwErrors)
        {
            Errors.Clear();
            last = null;
            try
            {
                last = new FormulaReader(this, formula).Read();
            }
            catch (EvaluateException ex) when (!throwErrors)
            {
                Errors.Add(ex.Message);
            }
            return last;
        }

        /// <summary>The last parsed formula, with the variables' current values.</summary>
        public object Evaluate()
        {
            if (last == null)
                throw new EvaluateException("No formula parsed");
            return last.Evaluate();
        }

        /// <summary>The operators formulas may use.</summary>
        public string[] GetAssignation() =>
            new[] { "+", "-", "*", "/", "%", "^", "=", "<>", "<", ">", "<=", ">=", "&&", "||", "!", "(", ")" };

        /// <summary>Each variable's name with its formula.</summary>
        public Dictionary<string, string> GetVariables()
        {
            var formulas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var variable in Variables)
                formulas[variable.Name] = variable.Formula;
            return formulas;
        }

        /// <summary>
        /// False, with the chain in error, when the formula leads back to variable, directly or
        /// through the formulas of the variables it uses.
        /// </summary>
        public bool CheckForCircularReferences(string formula, string variable, ref string error)
        {
            var pending = new Stack<KeyValuePair<string, string>>();
            var seen = new HashSet<Variable>();
            pending.Push(new KeyValuePair<string, string>(formula, variable));
            while (pending.Count > 0)
            {
                var next = pending.Pop();
                List<Variable> used;
                try
                {
                    used = new FormulaReader(this, next.Key).ReadUsed();
                }
                catch (EvaluateException)
                {
                    continue;
                }
                foreach (var v in used)
                {
                    string chain = next.Value + " -> " + v.Name;
                    if (v.IsNamed(variable))
                    {
                        error = "Circular reference: " + chain;
                        return false;
                    }
                    if (seen.Add(v) && !string.IsNullOrEmpty(v.Formula))
                        pending.Push(new KeyValuePair<string, string>(v.Formula, chain));
                }
            }
            return true;
        }

        /// <summary>Sets the parser's variables by name.</summary>
        public LexerElements LexerElements => lexerElements ?? (lexerElements = new LexerElements(this));

        private LexerElements lexerElements;

        /// <summary>The tree's value as invariant text; empty for a tree never parsed.</summary>
        public string Solve(ExpressionTree tree) => tree.Solve();

        /// <summary>
        /// Gives each named variable the value of its formula, solving the variables the formula
        /// uses first; a variable without formula keeps its value.
        /// </summary>
        public IDictionary<string, object> Solve(IDictionary<string, object> variables)
        {
            var solving = new HashSet<Variable>();
            foreach (string name in new List<string>(variables.Keys))
            {
                int index = Variables.Search(name);
                if (index >= 0)
                    variables[name] = SolveVariable(Variables[index], solving);
            }
            return variables;
        }

        private object SolveVariable(Variable variable, HashSet<Variable> solving)
        {
            if (string.IsNullOrEmpty(variable.Formula))
                return variable.Value;
            if (!solving.Add(variable))
                throw new EvaluateException("Circular reference: " + variable.Name);
            var reader = new FormulaReader(this, variable.Formula);
            List<Variable> used = reader.ReadUsed();
            var values = new VariableValuesCollection();
            foreach (Variable v in used)
                values.Add(new VariableValue(v.Name) { Value = SolveVariable(v, solving) });
            variable.Value = new FormulaReader(this, variable.Formula).Read().Evaluate(values);
            solving.Remove(variable);
            return variable.Value;
        }
    }

    /// <summary>The parser's variables, set by name.</summary>
    public class LexerElements
    {
        public LexerElements(Parser parser)
        {
            Variables = new VariableSetter(parser);
        }

        public VariableSetter Variables { get; }

        public class VariableSetter
        {
            private readonly Parser parser;

            internal VariableSetter(Parser parser)
            {
                this.parser = parser;
            }

            /// <summary>Replaces the variable of that name, or adds it.</summary>
            public Variable this[string name]
            {
                get
                {
                    int index = parser.Variables.Search(name);
                    return index >= 0 ? parser.Variables[index] : null;
                }
                set
                {
                    value.Name = name;
                    parser.Variables.Replace(name, value);
                }
            }
        }
    }
}
