using System.Collections.Generic;

namespace Opus.BusinessDomain.ExplosionDeInsumos.Interfaces
{
    /// <summary>
    /// Representa cualquier elemento dentro del proyecto que puede ser explotado (conceptos, actividades) que tenga la posibilidad de poseer un ajuste a la explosión
    /// </summary>
    public interface IEntidadConExplosionAjustable<TDetalleExplosion> where TDetalleExplosion : DetalleExplosionBase
    {
        /// <summary>
        /// Ajuste del costo directo capturado por el usuario en el programa de materiales
        /// </summary>
        decimal CostoDirectoAjuste { get; }

        /// <summary>
        /// Lista de los detalles explosionables de esta entidad
        /// </summary>
        List<TDetalleExplosion> DetallesExplosionables { get; }

        /// <summary>
        /// Ordena y filtra los detalles de explosión de acuerdo a los tipos de recurso
        /// </summary>
        /// <param name="tipos">Tipos de recurso</param>
        void OrdenaYFiltraDetallesExplosionables(HashSet<Recursos.TipoDeRecurso> tipos, bool ordenar);
    }
}
