/*
 * Serializable data contract of three booleans: two for showing plan and project dates in the
 * Gantt and one for synchronising plan and project dates. Each property only reads and writes its
 * own backing field.
 */
using System.Runtime.Serialization;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
    [DataContract]
    public class ConfiguracionFechasCatalogo
    {
        private bool _mostrarGanttFechasPlan;
        private bool _mostrarGanttFechasProyecto;
        private bool _sicronizarFechaPlanProyecto;
        [DataMember]
        public bool MostrarGanttFechasPlan { get => _mostrarGanttFechasPlan; set => _mostrarGanttFechasPlan = value; }

        [DataMember]
        public bool MostrarGanttFechasProyecto { get => _mostrarGanttFechasProyecto; set => _mostrarGanttFechasProyecto = value; }

        [DataMember]
        public bool SicronizarFechasPlanProyecto { get => _sicronizarFechaPlanProyecto; set => _sicronizarFechaPlanProyecto = value; }
    }
}
