/*
 * Wraps the library average function so the formula editor can show it with help texts, all read
 * from one resources helper named AVERAGE.
 */
using ExpressFunctions = USP.Express.Pro.Functions;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Library average function with editor description, prototype and example taken from
    /// resources, listed under arithmetic.
    /// </summary>
    internal class AverageFunction_ : ExpressFunctions.AverageFunction, IOpusFunction
    {
        private FunctionResourcesHelper resources;

        /// <summary>
        /// Overrides the base Name, so any caller reading the function's name gets the helper's
        /// value, not the library's own.
        /// </summary>
        public override string Name => this.resources.Name;
        public string Description => this.resources.GetDescription("FUNC.DESC");
        public string Prototype => this.resources.GetDescription("FUNC.PROT");
        public string Example => this.resources.GetDescription("FUNC.EXEM");
        public FunctionCategory Category => FunctionCategory.Aritmetica;

        public AverageFunction_()
            : base()
        {
            this.resources = new FunctionResourcesHelper { Name = "AVERAGE" };
        }
    }
}
