/*
 * Returns the equipment data unchanged.
 */
namespace Opus.Modulo1.DatabaseUpdate.Equipo
{
    public class ActualizacionSinMotor : IActualizacionEquipo
    {
        public DatosEquipo Ejecutar(DatosEquipo datos)
        {
            return datos;
        }
    }
}
