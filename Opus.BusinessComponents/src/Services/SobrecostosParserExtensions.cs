using System.Collections.Generic;
using System.Linq;
using Opus.ExpressionVariables.Variables.Numerics;
using USP.Express.Pro;

namespace Opus.BusinessComponents.Services
{
    /// <summary>
    /// The program's grouped variables that a parser holds, for the overhead calculation.
    /// </summary>
    public static class SobrecostosParserExtensions
    {
        /// <summary>The numeric variables written under a group (Prefix.Variable).</summary>
        public static IEnumerable<VariableOpusNumeric> GetAvailableVariables(this Parser parser) =>
            parser.Variables.OfType<VariableOpusNumeric>().Where(v => !string.IsNullOrEmpty(v.Prefix)).ToList();

        /// <summary>Those of a kind, told by the variable's category.</summary>
        public static IEnumerable<VariableOpusNumeric> GetVariablesPorTipo(this Parser parser, TipoVariable tipo) =>
            parser.GetAvailableVariables().Where(v => v.Category == tipo.ToString()).ToList();
    }
}
