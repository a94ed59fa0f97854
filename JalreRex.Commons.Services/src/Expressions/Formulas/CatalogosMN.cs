namespace JalreRex.Commons.Services.Expressions.Formulas
{
    /// <summary>
    /// Formula function MN: the total of the materials and labour catalogue values it is given (list
    /// variables of the MaterialesManoObra category), as MA.
    /// </summary>
    public class CatalogosMN : MaterialAndLabor
    {
    }
}
