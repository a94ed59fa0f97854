/*
 * Exposes the library base-10 logarithm to the editor; the helper built with the name LOG10
 * supplies every text, while the category is a constant.
 */
using ExpressFunctions = USP.Express.Pro.Functions;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Library base-10 logarithm with resource-based name, description, prototype and example,
    /// listed as arithmetic.
    /// </summary>
    internal class Log10Function_ : ExpressFunctions.Log10Function, IOpusFunction
    {
        private FunctionResourcesHelper resources;

        /// <summary>
        /// Because Name overrides the base member, even code holding this object as a library
        /// function sees the helper's name.
        /// </summary>
        public override string Name => this.resources.Name;
        public string Description => this.resources.GetDescription("FUNC.DESC");
        public string Prototype => this.resources.GetDescription("FUNC.PROT");
        public string Example => this.resources.GetDescription("FUNC.EXEM");
        public FunctionCategory Category => FunctionCategory.Aritmetica;

        public Log10Function_()
            : base()
        {
            this.resources = new FunctionResourcesHelper { Name = "LOG10" };
        }
    }
}
