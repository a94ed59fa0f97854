using Opus.Control.Domain.Proyecto;

namespace Opus.Control.AdministradorReportes
{
    /// <summary>
    /// Configuración del proyecto de control abierto, una para la aplicación; los reportes toman de ella los decimales.
    /// </summary>
    public class Configuracion
    {
        private static readonly Configuracion instancia = new Configuracion();

        private Configuracion()
        {
        }

        public static Configuracion GetInstance()
        {
            return instancia;
        }

        /// <summary>Proyecto abierto.</summary>
        public CProyecto Proyecto { get; set; }
    }
}
