/*
 * Extends the library power function with editor metadata: the name and three help texts come from
 * a helper named POWER, and the category is fixed.
 */
using ExpressFunctions = USP.Express.Pro.Functions;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Library power function carrying resource-based name, description, prototype and example for
    /// the arithmetic category.
    /// </summary>
    internal class PowerFunction_ : ExpressFunctions.PowerFunction, IOpusFunction
    {
        private FunctionResourcesHelper resources;

        public override string Name => this.resources.Name;
        public string Description => this.resources.GetDescription("FUNC.DESC");
        public string Prototype => this.resources.GetDescription("FUNC.PROT");
        public string Example => this.resources.GetDescription("FUNC.EXEM");
        public FunctionCategory Category => FunctionCategory.Aritmetica;

        public PowerFunction_()
            : base()
        {
            // The base constructor has already run when this line sets the helper, so nothing may
            // read Name before it.
            this.resources = new FunctionResourcesHelper { Name = "POWER" };
        }
    }
}
