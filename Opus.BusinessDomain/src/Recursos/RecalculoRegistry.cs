using System.Collections.Generic;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.ExpressionVariables.Variables.Numerics;
using Opus.ExpressionVariables.Variables.Ok;

namespace Opus.BusinessDomain.Recursos
{
    /// <summary>
    /// The overhead charges of a recalculation by name, their formulas by expression, and the
    /// variables in use.
    /// </summary>
    public class RecalculoRegistry
    {
        public IDictionary<string, Sobrecosto> Sobrecostos { get; } = new Dictionary<string, Sobrecosto>();

        public IDictionary<string, IExpresionSobrecosto> FormulasDeSobrecostos { get; } = new Dictionary<string, IExpresionSobrecosto>();

        public NumericVariables NumericVariables { get; set; } = new NumericVariables();

        public OkVariables OkVariables { get; set; } = new OkVariables();
    }
}
