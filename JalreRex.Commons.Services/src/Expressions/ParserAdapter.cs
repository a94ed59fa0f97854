/*
 * Wraps a caller-supplied expression parser and turns its registered variables, functions and
 * operators into lists for a formula editor. It also checks formulas against that parser. Each
 * variable lister filters parser.Variables through OpusVariableFactory, then selects entries by
 * their list flag, constant flag and category. Display names come from the current culture's
 * two-letter language code. ValidateFormula parses and then evaluates on the same parser instance,
 * taking the result type from the evaluated value.
 */
using USP.Express.Pro;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JalreRex.Commons.Services.Expressions.Variables;

namespace JalreRex.Commons.Services.Expressions
{
    public class ParserAdapter : IParserAdapter
    {
        /// <summary>
        /// Shared by every method here and never replaced. Functions or variables added to the
        /// parser after construction therefore appear in later calls.
        /// </summary>
        private Parser parser;

        public ParserAdapter(Parser parser)
        {
            this.parser = parser;
        }

        /// <summary>
        /// Lists plain scalar variables in parser order: entries passing IsVariable that are
        /// neither list variables nor constants. Only this lister fills IsAvailable.
        /// </summary>
        public List<Argument> GetVariables()
        {
            var args = new List<Argument>();
            var variables = this.parser.Variables.Where(x => OpusVariableFactory.IsVariable(x));
            foreach(var x in variables)
            {
                var ovar = OpusVariableFactory.Build(x);
                if (ovar.IsListVariable) continue;
                if (ovar.IsConstant) continue;
                var arg = new Argument();
                arg.Key = ovar.Name;
                arg.Name = arg.Key;
                // The language is read on each call from the current culture; for example, a
                // Spanish culture passes "es".
                arg.DisplayName = ovar.GetDisplayName(CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
                // The type comes from the parser's own variable, not from the wrapper built by the
                // factory.
                arg.Type = x.ValueType;
                arg.Category = ovar.Category;
                // The editor offers the variables that are available.
                arg.IsAvailable = ovar.IsAvailable;
                args.Add(arg);
            }
            return args;
        }

        /// <summary>
        /// Keeps only list variables in the MaterialesManoObra category. The Generadores and ME
        /// listers repeat this loop with a different category, and none of the three sets
        /// IsAvailable.
        /// </summary>
        public List<Argument> GetVariablesMN()
        {
            var args = new List<Argument>();
            var variables = this.parser.Variables.Where(x => OpusVariableFactory.IsVariable(x));
            foreach (var x in variables)
            {
                var ovar = OpusVariableFactory.Build(x);
                if (!ovar.IsListVariable || ovar.Category != OpusVariableCategories.MaterialesManoObra) continue;
                var arg = new Argument();
                arg.Key = ovar.Name;
                arg.Name = arg.Key;
                arg.DisplayName = ovar.GetDisplayName(CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
                arg.Type = x.ValueType;
                arg.Category = ovar.Category;
                args.Add(arg);
            }
            return args;
        }

        /// <summary>
        /// Same loop as GetVariablesMN, restricted to list variables in the Generadores category.
        /// </summary>
        public List<Argument> GetVariablesGeneradores()
        {
            var args = new List<Argument>();
            var variables = this.parser.Variables.Where(x => OpusVariableFactory.IsVariable(x));
            foreach (var x in variables)
            {
                var ovar = OpusVariableFactory.Build(x);
                if (!ovar.IsListVariable || ovar.Category != OpusVariableCategories.Generadores) continue;
                var arg = new Argument();
                arg.Key = ovar.Name;
                arg.Name = arg.Key;
                arg.DisplayName = ovar.GetDisplayName(CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
                arg.Type = x.ValueType;
                arg.Category = ovar.Category;
                args.Add(arg);
            }
            return args;
        }

        /// <summary>
        /// Same loop as GetVariablesMN, restricted to list variables in the MaquinariaEquipos
        /// category.
        /// </summary>
        public List<Argument> GetVariablesME()
        {
            var args = new List<Argument>();
            var variables = this.parser.Variables.Where(x => OpusVariableFactory.IsVariable(x));
            foreach (var x in variables)
            {
                var ovar = OpusVariableFactory.Build(x);
                if (!ovar.IsListVariable || ovar.Category != OpusVariableCategories.MaquinariaEquipos) continue;
                var arg = new Argument();
                arg.Key = ovar.Name;
                arg.Name = arg.Key;
                arg.DisplayName = ovar.GetDisplayName(CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
                arg.Type = x.ValueType;
                arg.Category = ovar.Category;
                args.Add(arg);
            }
            return args;
        }

        /// <summary>
        /// Mirror of GetVariables: keeps non-list entries whose IsConstant flag is set.
        /// </summary>
        public List<Argument> GetConstants()
        {
            var args = new List<Argument>();
            var constants = this.parser.Variables.Where(x => OpusVariableFactory.IsVariable(x));
            foreach (var x in constants)
            {
                var constant = OpusVariableFactory.Build(x);
                if (constant.IsListVariable) continue;
                if (!constant.IsConstant) continue;

                var arg = new Argument();
                arg.Key = constant.Name;
                arg.Name = arg.Key;
                arg.DisplayName = constant.GetDisplayName(CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
                arg.Type = x.ValueType;
                arg.Category = constant.Category;
                args.Add(arg);
            }
            
            return args;
        }

        /// <summary>
        /// Walks every registered key but emits one descriptor per function object. Because
        /// funcHash is keyed by the object, a function added under two keys is listed once. Key and
        /// Name come from the function's own Name property, not from the registration key.
        /// </summary>
        public List<FunctionDescriptor> GetFunctions()
        {
            List<FunctionDescriptor> distinctFuncs = new List<FunctionDescriptor>();
            FunctionDescriptor func;

            Hashtable funcHash = new Hashtable();

            foreach(var k in this.parser.Functions.Keys)
            {
                var val = this.parser.Functions[k];

                // An entry is stored only the first time a function is seen; the stored name
                // serves just as a non-null marker.
                if (funcHash[val] == null)
                {
                    funcHash[val] = ((USP.Express.Pro.Function)val).Name;
                    func = new FunctionDescriptor();
                    func.Key = ((USP.Express.Pro.Function)val).Name;
                    func.Name = func.Key;
                    distinctFuncs.Add(func);
                }
            }
            
            return distinctFuncs;
        }

        public StringCollection GetOperators()
        {
            var strs = new StringCollection();
            // Copies the parser's assignation strings into a new collection, so callers can change
            // the result without touching the parser.
            strs.AddRange(this.parser.GetAssignation());

            return strs;
        }

        /// <summary>
        /// On a parse failure it returns false and copies the parser's first error, leaving message
        /// unchanged when the parser reports none. On success the formula is evaluated, and the
        /// runtime type of the value is compared with the expected type.
        /// </summary>
        public bool ValidateFormula(string formula, Type type, ref string message)
        {
            if (this.parser.Parse(formula) == null)
            {
                if (this.parser.ErrorCount > 0)
                    message = (string)this.parser.Errors[0];

                return false;
            }

            // The formula is judged by the value it actually produces with the parser's current
            // variable values, not by a declared type.
            var vtype = this.parser.Evaluate().GetType();

            return CheckForTypeCompatibility(type, vtype, ref message);
        }

        /// <summary>
        /// Delegates to the parser and writes message only on failure; on success the caller's
        /// value is kept.
        /// </summary>
        public bool CheckForCircularReferences(string formula, string variable, ref string message)
        {
            string error = null;
            if (!this.parser.CheckForCircularReferences(formula, variable, ref error))
            {
                message = error;
                return false;
            }

            return true;
        }


        /// <summary>
        /// Builds arguments from a collection whose values are VarType, keeping entries whose
        /// constant flag equals the one requested. Every result gets decimal as its type, whatever
        /// the VarType.
        /// </summary>
        private static List<Argument> GetArguments(VariablesCollection variables, bool constant)
        {
            var args = new List<Argument>();

            foreach (object k in variables.Keys)
            {
                OpusVariable variable = OpusVariableFactory.CreateVariable(k.ToString(), (VarType)variables[k]);
                if (variable.IsConstant != constant) continue;

                var arg = new Argument();
                arg.Key = variable.Name;
                arg.Name = arg.Key;
                arg.DisplayName = variable.GetDisplayName(CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
                arg.Type = typeof(decimal);
                arg.Category = variable.Category;

                args.Add(arg);
            }

            return args;
        }

        private static string SetVariableName(OpusVariable variable)
        {
            // Non-constant names are wrapped in brackets, so a variable X becomes [X], while a
            // constant keeps its bare name.
            return variable.IsConstant ? variable.Name : String.Format("[{0}]", variable.Name);
        }

        /// <summary>
        /// An exact match passes. Otherwise any pairing of decimal, double and int passes in either
        /// direction; for example, expected decimal with a double result returns true. Anything
        /// else fails and writes a Spanish message naming both types, such as expected string with
        /// a decimal result.
        /// </summary>
        private static bool CheckForTypeCompatibility(Type type, Type returnType, ref string message)
        {
            if (type == returnType)
                return true;

            if (new List<Type>() { typeof(decimal), typeof(double), typeof(int) }.Contains(type) &&
                new List<Type>() { typeof(decimal), typeof(double), typeof(int) }.Contains(returnType))
                return true;

            message = String.Format("Se esperaba el tipo de dato {0} pero la fórmula regresa el tipo {1}", type, returnType);
            return false;
        }
    }
}
