/*
 * Evaluates a string expression to a decimal, or checks whether it is valid.
 */
namespace Opus.BusinessDomain.Services
{
    public interface ISimpleExpressionEvaluator
    {
        decimal EvaluaExpresion(string expresion);

        bool ValidaExpresion(string expresion);
    }
}
