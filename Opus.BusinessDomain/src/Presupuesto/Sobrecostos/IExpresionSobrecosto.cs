/*
 * A named expression with its evaluated text and decimal result kept in Mo, Mn and Me variants;
 * results are read-only properties written only through the SetResultado methods, while Update and
 * Clone take or produce another expression.
 */
namespace Opus.BusinessDomain.Presupuesto.Sobrecostos
{
    public interface IExpresionSobrecosto
    {
        string Nombre { get; set; }

        string Expresion { get; set; }

        string ExpresionEvaluadaMo { get; set; }

        string ExpresionEvaluadaMn { get; set; }

        string ExpresionEvaluadaMe { get; set; }

        decimal ResultadoMn { get; }

        decimal ResultadoMe { get; }

        decimal ResultadoMo { get; }

        void SetResultadoMn(decimal resultado);

        void SetResultadoMe(decimal resultado);

        void SetResultadoMo(decimal resultado);

        void Update(IExpresionSobrecosto expresionSobrecosto);

        IExpresionSobrecosto Clone();
    }
}
