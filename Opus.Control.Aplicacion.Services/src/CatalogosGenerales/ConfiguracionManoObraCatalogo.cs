/*
 * Data contract holding a year, a working-day value and a TurnoDeTrabajo. Each property passes
 * straight through to its field, so no range or null check applies to any of them.
 */
using Opus.Control.Domain.PlanDeEjecucion;
using System.Runtime.Serialization;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
    [DataContract]
    public class ConfiguracionManoObraCatalogo
    {
        private int _anio;
        private int _jornadaDeTrabajo;
        private TurnoDeTrabajo _turnoDeTrabajo;

        [DataMember]
        public int Anio { get => _anio; set => _anio = value; }

        [DataMember]
        public int JornadaDeTrabajo { get => _jornadaDeTrabajo; set => _jornadaDeTrabajo = value; }

        [DataMember]
        public TurnoDeTrabajo TurnoDeTrabajo { get => _turnoDeTrabajo; set => _turnoDeTrabajo = value; }
    }
}
