/*
 * Wraps the library natural logarithm for the formula editor, forwarding its name and the
 * FUNC.DESC, FUNC.PROT and FUNC.EXEM lookups to one helper.
 */
using ExpressFunctions = USP.Express.Pro.Functions;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Library natural logarithm with resource-based name and help texts, listed under the
    /// arithmetic category.
    /// </summary>
    internal class LnFunction_ : ExpressFunctions.LnFunction, IOpusFunction
    {
        /// <summary>
        /// Holds the only source of this function's name and texts; it stays null until the
        /// constructor body runs.
        /// </summary>
        private FunctionResourcesHelper resources;

        public override string Name => this.resources.Name;
        public string Description => this.resources.GetDescription("FUNC.DESC");
        public string Prototype => this.resources.GetDescription("FUNC.PROT");
        public string Example => this.resources.GetDescription("FUNC.EXEM");
        public FunctionCategory Category => FunctionCategory.Aritmetica;

        public LnFunction_()
            : base()
        {
            this.resources = new FunctionResourcesHelper { Name = "LN" };
        }
    }
}
