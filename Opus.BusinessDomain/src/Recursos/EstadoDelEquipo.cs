/*
 * Equipment states; SinEstado is the zero default, EnEspera three.
 */
namespace Opus.BusinessDomain.Recursos
{
    public enum EstadoDelEquipo
    {
        SinEstado,

        Activo,

        Inactivo,

        EnEspera,
    }
}
