/*
 * Declares a one-step contract in which Ejecutar takes a DatosEquipo and returns a DatosEquipo.
 */
namespace Opus.Modulo1.DatabaseUpdate.Equipo
{
    public interface IActualizacionEquipo
    {
        DatosEquipo Ejecutar(DatosEquipo datos);
    }
}
