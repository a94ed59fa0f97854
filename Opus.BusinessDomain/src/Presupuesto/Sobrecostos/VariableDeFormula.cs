using System.Collections.Generic;

namespace Opus.BusinessDomain.Presupuesto.Sobrecostos
{
    /// <summary>
    /// A variable an overhead formula uses. A negative IdFormula marks a factor; without parser
    /// variables behind it, it counts as 1.
    /// </summary>
    public class VariableDeFormula
    {
        public string VariablePadre { get; set; }

        public int IdFormula { get; set; }

        public IList<string> VariablesParser { get; set; }
    }
}
