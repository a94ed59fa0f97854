using ExpressFunctions = USP.Express.Pro.Functions;

namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Library random function; its result varies between evaluations, which matters when formulas
    /// are validated by evaluation.
    /// </summary>
    internal class RandomFunction_ : ExpressFunctions.RandomFunction, IOpusFunction
    {
        private FunctionResourcesHelper resources;

        public override string Name => this.resources.Name;
        public string Description => this.resources.GetDescription("FUNC.DESC");
        public string Prototype => this.resources.GetDescription("FUNC.PROT");
        public string Example => this.resources.GetDescription("FUNC.EXEM");
        public FunctionCategory Category => FunctionCategory.Aritmetica;

        public RandomFunction_()
            : base()
        {
            this.resources = new FunctionResourcesHelper { Name = "RANDOM" };
        }
    }
}
