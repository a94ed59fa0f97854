using System;
using System.Globalization;
using JalreRex.Commons.Services.Expressions;

namespace Opus.BusinessDomain.Services
{
    /// <summary>
    /// Evaluates the quantity expressions of budget rows and matrix components ("2*3.5", "10/4") with the
    /// formula parser.
    /// </summary>
    public class SimpleExpressionEvaluator : ISimpleExpressionEvaluator
    {
        public decimal EvaluaExpresion(string expresion)
        {
            var parser = new ParserOpus();
            parser.Parse(expresion, true);
            return Convert.ToDecimal(parser.Evaluate(), CultureInfo.InvariantCulture);
        }

        public bool ValidaExpresion(string expresion)
        {
            var parser = new ParserOpus();
            return parser.Parse(expresion) != null && parser.ErrorCount == 0;
        }
    }
}
