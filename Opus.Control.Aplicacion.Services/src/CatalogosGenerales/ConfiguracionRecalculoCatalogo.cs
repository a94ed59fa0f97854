/*
 * Data contract of six independent booleans, each recording whether the area named by its property
 * has been recalculated. Every property is a plain pass-through to its backing field, so setting
 * one flag never changes another, and all six start false on a new instance. Every field is
 * exposed through a DataMember property, so all six flags travel when the object is serialized.
 */
using System.Runtime.Serialization;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
    [DataContract]
    public class ConfiguracionRecalculoCatalogo
    {
        private bool _estaBodegaRecalculado;
        private bool _estaContratosRecalculado;
        private bool _estaOrdenesDeTrabajoRecalculado;
        private bool _estaPlaneacionEquipoRecalculado;
        private bool _estaProgramaRecalculado;
        private bool _estaRecursosRecalculado;

        [DataMember]
        public bool EstaBodegaRecalculado { get => _estaBodegaRecalculado; set => _estaBodegaRecalculado = value; }

        [DataMember]
        public bool EstaContratosRecalculado { get => _estaContratosRecalculado; set => _estaContratosRecalculado = value; }

        [DataMember]
        public bool EstaOrdenesDeTrabajoRecalculado { get => _estaOrdenesDeTrabajoRecalculado; set => _estaOrdenesDeTrabajoRecalculado = value; }

        [DataMember]
        public bool EstaPlaneacionEquipoRecalculado { get => _estaPlaneacionEquipoRecalculado; set => _estaPlaneacionEquipoRecalculado = value; }

        [DataMember]
        public bool EstaProgramaRecalculado { get => _estaProgramaRecalculado; set => _estaProgramaRecalculado = value; }

        [DataMember]
        public bool EstaRecursosRecalculado { get => _estaRecursosRecalculado; set => _estaRecursosRecalculado = value; }
    }
}
