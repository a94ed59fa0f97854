using System;
using System.Collections.Generic;

namespace Opus.ExpressionVariables.Variables.Numerics
{
    /// <summary>
    /// Numeric variable values by name, with the tolerance (Slop) their comparisons allow.
    /// </summary>
    public class NumericVariables : Dictionary<string, decimal>
    {
        public NumericVariables() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        public decimal Slop { get; set; }
    }
}
