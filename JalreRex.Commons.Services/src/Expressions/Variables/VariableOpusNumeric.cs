using JalreRex.Commons.Services.Expressions.Variables;

namespace Opus.ExpressionVariables.Variables.Numerics
{
    /// <summary>
    /// A numeric variable of the program whose value is the result of its expression.
    /// </summary>
    public class VariableOpusNumeric : OpusVariable
    {
        public VariableOpusNumeric() : base(null, typeof(decimal))
        {
        }

        /// <summary>The expression the parser solves for the value; kept as the parser variable's formula.</summary>
        public string Expression
        {
            get { return ((USP.Express.Pro.Variable)this).Formula; }
            set { ((USP.Express.Pro.Variable)this).Formula = value; }
        }

        /// <summary>The group the variable is written under, as Prefix.Variable.</summary>
        public string Prefix { get; set; }

        public string Variable => Name;

        public int Id { get; set; }

        public decimal FactorAbs { get; set; }

        public int Presicion { get; set; }

        public string Mascara { get; set; }
    }
}
