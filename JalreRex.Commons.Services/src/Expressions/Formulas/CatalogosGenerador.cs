namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Formula function GENE: the total of the quantity generator values it is given (list variables
    /// of the Generadores category), as MA.
    /// </summary>
    public class CatalogosGenerador : MaterialAndLabor
    {
    }
}
