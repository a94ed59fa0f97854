/*
 * Wraps the library square-root function with editor metadata; a helper named SQRT returns its
 * name and the description, prototype and example texts.
 */
using ExpressFunctions = USP.Express.Pro.Functions;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Library square-root function carrying resource-based name, description, prototype and
    /// example, listed as arithmetic.
    /// </summary>
    internal class SqrtFunction_ : ExpressFunctions.SqrtFunction, IOpusFunction
    {
        private FunctionResourcesHelper resources;

        public override string Name => this.resources.Name;
        /// <summary>
        /// Not cached: each access repeats the helper lookup with the FUNC.DESC key, so the text
        /// follows the helper's answer at read time.
        /// </summary>
        public string Description => this.resources.GetDescription("FUNC.DESC");
        public string Prototype => this.resources.GetDescription("FUNC.PROT");
        public string Example => this.resources.GetDescription("FUNC.EXEM");
        public FunctionCategory Category => FunctionCategory.Aritmetica;

        public SqrtFunction_()
            : base()
        {
            this.resources = new FunctionResourcesHelper { Name = "SQRT" };
        }
    }
}
