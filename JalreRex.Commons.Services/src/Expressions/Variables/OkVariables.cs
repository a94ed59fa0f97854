using System;
using System.Collections.Generic;

namespace Opus.ExpressionVariables.Variables.Ok
{
    /// <summary>
    /// Names of the variables already solved.
    /// </summary>
    public class OkVariables : HashSet<string>
    {
        public OkVariables() : base(StringComparer.OrdinalIgnoreCase)
        {
        }
    }
}
