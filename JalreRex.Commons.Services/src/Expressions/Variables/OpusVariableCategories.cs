namespace JalreRex.Commons.Services.Expressions.Variables
{
    /// <summary>
    /// Categories of the list variables that the formula editor offers apart from the others.
    /// </summary>
    public static class OpusVariableCategories
    {
        public const string MaterialesManoObra = "MaterialesManoObra";

        public const string MaquinariaEquipos = "MaquinariaEquipos";

        public const string Generadores = "Generadores";
    }
}
