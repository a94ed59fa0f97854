/*
 * Makes the library's COUNT function usable in the formula editor by adding IOpusFunction
 * metadata. Name, description, prototype and example all come from a resources helper under the
 * name COUNT, and the function is listed under the arithmetic category.
 */
using ExpressFunctions = USP.Express.Pro.Functions;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    internal class CountFunction_ : ExpressFunctions.CountFunction, IOpusFunction
    {
        private FunctionResourcesHelper resources;

        public override string Name => this.resources.Name;
        public string Description => this.resources.GetDescription("FUNC.DESC");
        public string Prototype => this.resources.GetDescription("FUNC.PROT");
        public string Example => this.resources.GetDescription("FUNC.EXEM");
        public FunctionCategory Category => FunctionCategory.Aritmetica;

        public CountFunction_()
            : base()
        {
            // Name and the three text properties read this helper on every access, so it is
            // created once per instance, before any of them is used.
            this.resources = new FunctionResourcesHelper { Name = "COUNT" };
        }
    }
}
