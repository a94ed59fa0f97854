/*
 * Rewrites and expands formula strings by splitting them into operand and operator tokens with one
 * regular expression. RemplazarOperando renames a whole operand, FormulaContains tests for one,
 * and ExpresionEsEvaluable checks that every operand is a number or a known variable.
 * EvaluarExpresion inlines referenced equations recursively, wrapping each in parentheses.
 * Evaluation shares two caller-owned collections across recursive calls: a cache of already
 * expanded equations, and the chain of names being expanded, which is used to detect circular
 * references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Opus.BusinessDomain.Services
{
    public class FormulasManagerService
    {
        private const string FormulaRecursivaError = "Error al evaluar la fórmula \"{0}\" se genera una referencia circular";
        private const string OperandoNoDefinidoError = "Operando a remplazar no definido";
        private const string RemplazoNoDefinidoError = "Operando de remplazo no definido";

        /// <summary>
        /// A single character class, so it matches one operator character at a time from + - * / %
        /// ^ &lt; &gt; = ! &amp; | ( ) [ ] and comma. The capturing group makes Split keep each
        /// such character as its own element between the operands.
        /// </summary>
        private readonly Regex operadores = new Regex(@"([\+\-\*\/\%\^\<\>\==\=\!=\<>\<=\>=\&&\||\!\(\)\[\]\,])");

        /// <summary>
        /// Replaces only tokens equal to operando: with operando B and remplazo C, "A + B*2"
        /// becomes "A + C*2", while "AB" is left alone. Spaces never act as separators, so the
        /// spaceless and the original formula split into the same number of tokens. Index i
        /// therefore addresses the same token in each, and the original spacing survives.
        /// </summary>
        public string RemplazarOperando(string formula, string operando, string remplazo)
        {
            if(string.IsNullOrEmpty(operando))
            {
                throw new Exception(OperandoNoDefinidoError);
            }

            if(string.IsNullOrEmpty(remplazo))
            {
                throw new Exception(RemplazoNoDefinidoError);
            }

            if(string.IsNullOrEmpty(formula)) return formula;
            string operacionSinEspacios = formula.Replace(" ", string.Empty);
            if (!FormulaContains(operacionSinEspacios, operando)) return formula;
            string[] operadoresSinEspacios = operadores.Split(operacionSinEspacios);
            string[] operadoresFormulaOriginal = operadores.Split(formula);
            for (int i = 0; i < operadoresSinEspacios.Length; i++)
            {
                if (operadoresSinEspacios[i] == operando) operadoresFormulaOriginal[i] = operadoresFormulaOriginal[i].Replace(operando, remplazo);
            }
            return string.Join(string.Empty, operadoresFormulaOriginal);
        }

        public bool FormulaContains(string formula, string operando)
        {
            return operadores.Split(formula).Contains(operando);
        }

        /// <summary>
        /// Returns the formula with spaces removed and each token naming an equation replaced by
        /// that equation's expansion in parentheses; an empty formula yields "0". With A = B*2 and
        /// B = 3+1, "A+1" becomes "((3+1)*2)+1", and B and then A are added to formulasEvaluadas on
        /// the way.
        /// </summary>
        public string EvaluarExpresion(string formula, IDictionary<string, string> ecuaciones, IDictionary<string, string> formulasEvaluadas, IList<string> pendientesEvaluar)
        {
            if(string.IsNullOrEmpty(formula))
            {
                return "0";
            }

            string formulaSinEspacios = formula.Replace(" ", string.Empty);
            string[] operadoresSinEspacios = operadores.Split(formulaSinEspacios);
            for (int i = 0; i < operadoresSinEspacios.Count(); i++)
            {
                string variable = operadoresSinEspacios[i];
                if (ecuaciones.ContainsKey(variable))
                {
                    string formulaEvaluada = BuscarFormula(formulasEvaluadas, variable);
                    if (!string.IsNullOrEmpty(formulaEvaluada))
                    {
                        operadoresSinEspacios[i] = string.Format("({0})", formulaEvaluada);
                        continue;
                    }

                    string formulaOriginal = BuscarFormula(ecuaciones, variable);
                    if(string.IsNullOrEmpty(formulaOriginal))
                    {
                        throw new Exception(string.Format("No se ha definido un valor a la expresión {0}", variable));
                    }

                    // The name is still being expanded higher up the chain, as with A = B and B =
                    // A, so this is a circular reference.
                    if(pendientesEvaluar.Contains(variable))
                    {
                        throw new Exception(string.Format(FormulaRecursivaError, variable));
                    }

                    pendientesEvaluar.Add(variable);
                    formulaEvaluada = EvaluarExpresion(formulaOriginal, ecuaciones, formulasEvaluadas, pendientesEvaluar);
                    formulasEvaluadas.Add(variable, formulaEvaluada);
                    pendientesEvaluar.Remove(variable);
                    operadoresSinEspacios[i] = string.Format("({0})", formulaEvaluada);
                }
            }

            return string.Join(string.Empty, operadoresSinEspacios);
        }

        /// <summary>
        /// True when every non-empty token is an operator, parses as a decimal in the current
        /// culture, or is one of variables; a formula of only spaces counts as evaluable.
        /// </summary>
        public bool ExpresionEsEvaluable(string formula, IEnumerable<string> variables)
        {
            string formulaSin = formula.Replace(" ", string.Empty);
            if(string.IsNullOrEmpty(formulaSin))
            {
                return true;
            }

            string[] formulaSplit = operadores.Split(formulaSin);
            for (int i = 0; i < formulaSplit.Count(); i++)
            {
                string operadorActual = formulaSplit[i];
                decimal valor;

                if(!string.IsNullOrEmpty(operadorActual)
                    && !operadores.IsMatch(operadorActual) 
                    && !decimal.TryParse(operadorActual, out valor))
                {
                    if(!variables.Contains(operadorActual)) return false;
                }
            }

            return true;
        }

        private string BuscarFormula(IDictionary<string, string> formulas, string variable)
        {
            if (!formulas.ContainsKey(variable)) return null;
            return formulas[variable];
        }
    }
}
