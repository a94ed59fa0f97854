/*
 * Minimal supply contract with a settable key and resource type.
 */
namespace Opus.BusinessDomain.Recursos
{
    public interface IInsumo
    {
        string Clave { get; set; }

        TipoDeRecurso Tipo { get; set; }
    }
}
