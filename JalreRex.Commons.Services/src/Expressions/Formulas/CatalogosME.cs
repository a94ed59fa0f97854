namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Formula function ME: the total of the machinery and equipment catalogue values it is given
    /// (list variables of the MaquinariaEquipos category), as MA.
    /// </summary>
    public class CatalogosME : MaterialAndLabor
    {
    }
}
