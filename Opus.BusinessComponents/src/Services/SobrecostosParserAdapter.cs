/*
 * Wraps a Parser so that overhead formulas are parsed into ExpressionTree objects and
 * VariableValuesCollection sets, cached per formula name and compared case-insensitively.
 * InicializarParser must run first: it clears both caches, registers each variable on the parser
 * and loads one tree and value set per expression. EvaluarExpresion first solves the cached tree.
 * If that does not yield a decimal, it finds the overhead in the recalculation registry and parses
 * that overhead's formula with the loaded values, temporarily swapping the registry's variables
 * and the row's base cost. Helpers give sort order, precision and a numeric format per formula id.
 */
namespace Opus.BusinessComponents.Services
{
    using JalreRex.Commons.Services.Expressions.Variables;
    using Opus.BusinessDomain.Presupuesto.Sobrecostos;
    using Opus.BusinessDomain.Recursos;
    using Opus.ExpressionVariables.Variables.Numerics;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using USP.Express.Pro;

    /// <summary>
    /// Este adaptador existe principalmente porque el parser de express maneja el
    /// patrón singleton y es muy lenta la reinicialización de sus variables.
    /// El cambio principal es la creación del árbol de expresiones arriba de el
    /// parser de express.
    /// </summary>
    public class SobrecostosParserAdapter
    {
        private readonly Parser parser;
        private readonly Dictionary<string, ExpressionTree> expressionTrees;
        private readonly Dictionary<string, VariableValuesCollection> expressionValues;

        public SobrecostosParserAdapter(Parser unParser)
        {
            this.parser = unParser;

            // Names that differ only in case share one entry. Loading a second expression with the
            // same name makes Dictionary.Add throw ArgumentException.
            this.expressionTrees = new Dictionary<string, ExpressionTree>(StringComparer.OrdinalIgnoreCase);
            this.expressionValues = new Dictionary<string, VariableValuesCollection>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// These stay 0 when the adapter is built with the constructor that takes a Parser.
        /// </summary>
        private readonly int precisionCostos;
        private readonly int precisionFactores;

        /// <summary>
        /// An adapter over a new parser of the program's formulas, with the decimals of amounts and
        /// of factors.
        /// </summary>
        public SobrecostosParserAdapter(int precisionCostos, int precisionFactores)
            : this(new JalreRex.Commons.Services.Expressions.ParserOpus())
        {
            this.precisionCostos = precisionCostos;
            this.precisionFactores = precisionFactores;
        }

        public Parser UspParser => this.parser;

        /// <summary>Overheads on a whole budget's amounts, not on one priced concept.</summary>
        public bool EsConceptoGeneral(Opus.BusinessDomain.Presupuesto.RenglonDePresupuesto renglon) => renglon == null || renglon.Concepto == null;

        /// <summary>The overhead charges among the variables.</summary>
        public IList<Sobrecosto> ObtenerSobrecostosHP(IList<IVariableSobrecosto> variables) => variables.OfType<Sobrecosto>().OrderBy(s => s.Posicion).ToList();

        /// <summary>
        /// Returns a new list sorted by Posicion; the input list is left as it was.
        /// </summary>
        public IList<Sobrecosto> ObtenerSobrecostosHP(IList<Sobrecosto> sobrecostos) => sobrecostos.OrderBy(s => s.Posicion).ToList();

        public decimal GeneradorFactorAbs(int idFormula) => 1M;

        /// <summary>Factors (negative ids) take the factors' decimals, amounts the costs'.</summary>
        public int GeneradorPrecision(int idFormula) => idFormula < 0 ? precisionFactores : precisionCostos;

        /// <summary>
        /// This is a .NET numeric format string. Precision 2 gives "N2".
        /// </summary>
        public string GeneradorMascara(int idFormula) => "N" + GeneradorPrecision(idFormula);

        /// <summary>
        /// The caches are cleared, but parser.LexerElements.Variables is not. A variable with the
        /// same name is overwritten, and any others from earlier calls remain registered.
        /// </summary>
        public void InicializarParser(IList<IExpresionSobrecosto> expresiones, IList<VariableParser> variables)
        {
            this.expressionTrees.Clear();
            this.expressionValues.Clear();

            // Se crea la tabla de Variables.
            foreach (var v in variables)
            {
                AgregarVariableAlParser(v.Nombre, v.Expresion);
            }

            foreach (var e in expresiones)
            {
                LoadExpresionValues(e);
            }
        }

        public decimal EvaluarExpresion(IExpresionSobrecosto formula, IDictionary<string, object> variables, RecalculoInfo recalculoInfo)
        {
            decimal resultado;
            // The indexer throws KeyNotFoundException for a name that InicializarParser did not
            // load. The solved text is parsed with the current culture.
            if (decimal.TryParse(parser.Solve(this.expressionTrees[formula.Nombre]), out resultado))
                return resultado;

            // The fallback applies only when the formula's Expresion names an overhead in the
            // registry. Otherwise evaluation ends with an exception.
            if (string.IsNullOrEmpty(formula.Expresion) || !recalculoInfo.Registry.Sobrecostos.ContainsKey(formula.Expresion))
                throw new Exception($"No se pudo encontrar la expresión '{formula.Nombre}'.");
            if (string.IsNullOrEmpty(formula.Expresion) || !recalculoInfo.Registry.Sobrecostos.ContainsKey(formula.Expresion))
                throw new Exception($"No se pudo encontrar el sobrecosto '{formula.Expresion}' que pertenece a la formula '{formula.Nombre}'.");

            var sobrecosto = recalculoInfo.Registry.Sobrecostos[formula.Expresion];
            // Overheads with a non-empty Eventual always evaluate to 0.
            if (!string.IsNullOrEmpty(sobrecosto.Eventual))
                return 0;

            var formulaSobrecosto = recalculoInfo.Registry.FormulasDeSobrecostos[sobrecosto.Expresion];
            var expresionValues = this.expressionValues[formula.Nombre];

            // The caller's values are written into this formula's value set before anything is
            // parsed.
            this.CargarValores(expresionValues, variables);
            // Slop is set before evaluation: 1 for the one formula expression tested here, 4 for
            // every other.
            recalculoInfo.NumericVariables.Slop = formulaSobrecosto.Expresion == "PORCENO1" ? 1M : 4M;
            // The row's base cost and the registry's variable sets are swapped for this
            // evaluation. The finally block restores them even when parsing or solving throws.
            var resultadoBackup = recalculoInfo.RenglonDePresupuesto.CostoBase;
            var numericsBackup = recalculoInfo.Registry.NumericVariables;
            var okeysBackup = recalculoInfo.Registry.OkVariables;
            try
            {
                recalculoInfo.Registry.NumericVariables = recalculoInfo.NumericVariables;
                recalculoInfo.Registry.OkVariables = recalculoInfo.OkVariables;
                recalculoInfo.RenglonDePresupuesto.CostoBase = recalculoInfo.ParentAmmount;

                // The tree is cached under the formula's expression text, in the same dictionary
                // as the name-keyed trees. It is reused when present and stored when not.
                var tree = new ExpressionTree(this.parser);
                if (this.expressionTrees.ContainsKey(formulaSobrecosto.Expresion))
                    tree = this.expressionTrees[formulaSobrecosto.Expresion];
                else
                    this.expressionTrees[formulaSobrecosto.Expresion] = tree;

                // The expression is parsed again on every call, so the values just loaded are
                // used.
                if (!tree.Parse(formulaSobrecosto.Expresion, expresionValues))
                    throw new Exception(string.Format(
                        "Falló al evaluar la expresion '{0}' usando las variables {1}",
                        formulaSobrecosto.Expresion,
                        string.Join(",", variables.Select(kv => kv.Key + "=" + kv.Value).ToArray())));

                // decimal.Parse throws FormatException if the solved text is not a number.
                return decimal.Parse(this.parser.Solve(tree));
            }
            finally
            {
                recalculoInfo.RenglonDePresupuesto.CostoBase = resultadoBackup;
                recalculoInfo.Registry.NumericVariables = numericsBackup;
                recalculoInfo.Registry.OkVariables = okeysBackup;
            }
        }

        private void AgregarVariableAlParser(String nombreDeVariable, String expresion)
        {
            var variableOpus = this.CrearVariableOpus(nombreDeVariable, expresion);
            // CrearVariableOpus always returns a VariableOpusNumeric, so every variable passed in
            // is registered under its name.
            if (variableOpus is VariableOpusNumeric)
                parser.LexerElements.Variables[nombreDeVariable] = (VariableOpusNumeric)variableOpus;
        }

        /// <summary>
        /// Keys missing from the dictionary keep the value from the previous call. A value that
        /// Convert.ToDecimal cannot convert makes it throw.
        /// </summary>
        private void CargarValores(VariableValuesCollection valuesCollection, IDictionary<String, object> valores)
        {
            // Recorre las variables y las carga
            foreach (VariableValue variableValue in valuesCollection.VariableValues)
            {
                if (valores.Keys.Contains(variableValue.Key))
                    variableValue.Value = Convert.ToDecimal(valores[variableValue.Key]);
            }
        }

        private OpusVariable CrearVariableOpus(string nombre, string expresion)
        {
            return new VariableOpusNumeric()
            {
                Name = nombre,
                Expression = expresion
            };
        }

        private void LoadExpresionValues(IExpresionSobrecosto expresion)
        {
            var expressionTree = new ExpressionTree(this.parser);

            var valuesCollection = new VariableValuesCollection();
            // The prefix passed to LoadExpresionValues depends on whether the expression is an
            // ISobrecosto.
            valuesCollection.LoadExpresionValues((expresion is ISobrecosto ? "sob-" : "nom-") + expresion.Expresion);

            // Both dictionaries are filled with Add, so a repeated Nombre throws ArgumentException
            // after the first dictionary has already been updated.
            this.expressionTrees.Add(expresion.Nombre, expressionTree);
            this.expressionValues.Add(expresion.Nombre, valuesCollection);
        }
    }
}
