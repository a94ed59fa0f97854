/*
 * Lists the categories into which expression functions are grouped.
 */
namespace JalreRex.Data.Services.UserDefinedFields.Expressions
{
    public enum FunctionCategory
    {
        Todas,
        Aritmeticas,
        Trigonometricas,
        FechaHora,
        Logicas,
        Texto
    }
}
