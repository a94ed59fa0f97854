/*
 * Declares TipoDeAplazmiento, an enumeration with three named values.
 */
namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain
{
    public enum TipoDeAplazmiento
    {
        /// <summary>
        /// Value 0 makes DiasTrabajables the default, not Ninguna.
        /// </summary>
        DiasTrabajables,
        Horas,
        Ninguna,
    }
}
