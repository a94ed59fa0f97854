/*
 * Makes the library's FORMAT function usable in the formula editor by adding IOpusFunction
 * metadata. Name, description, prototype and example all come from a resources helper under the
 * name FORMAT, and the function is listed under the arithmetic category.
 */
using ExpressFunctions = USP.Express.Pro.Functions;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    internal class FormatFunction_ : ExpressFunctions.FormatFunction, IOpusFunction
    {
        private FunctionResourcesHelper resources;

        public override string Name => this.resources.Name;
        public string Description => this.resources.GetDescription("FUNC.DESC");
        public string Prototype => this.resources.GetDescription("FUNC.PROT");
        public string Example => this.resources.GetDescription("FUNC.EXEM");
        public FunctionCategory Category => FunctionCategory.Aritmetica;

        public FormatFunction_()
            : base()
        {
            // Name and the three text properties read this helper on every access, so it is
            // created once per instance, before any of them is used.
            this.resources = new FunctionResourcesHelper { Name = "FORMAT" };
        }
    }
}
