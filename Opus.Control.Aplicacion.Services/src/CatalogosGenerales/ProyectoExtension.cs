/*
 * Extension methods declaring a conversion in each direction between CProyecto and
 * ProyectoCatalogo, callable as instance methods on either type.
 */
using Opus.Control.Domain.Proyecto;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
    public static class ProyectoExtension
    {
        public static ProyectoCatalogo Exportar(this CProyecto proyecto)
        {
            return null;
        }

        public static CProyecto Importar(this ProyectoCatalogo proyecto)
        {
            return null;
        }
    }
}
