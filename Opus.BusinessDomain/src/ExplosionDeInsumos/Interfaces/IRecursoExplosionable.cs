/*
 * Contract for a resource taking part in the explosion, with adjustable DetalleExplosionRecurso
 * details, identity, kind, composition, percentage flags, unit costs in three variants, yield and
 * an exploded flag.
 */
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.ExplosionDeInsumos.Interfaces
{
    /// <summary>
    /// Interfaz que representa un recurso que puede ser explotado
    /// </summary>
    public interface IRecursoExplosionable : IEntidadConExplosionAjustable<DetalleExplosionRecurso>
    {
        int Oid { get; set; }

        TipoDeRecurso Tipo { get; set; }

        /// <summary>
        /// Read-only, unlike the settable Tipo; they are separate members and need not hold the
        /// same value.
        /// </summary>
        TipoDeRecurso TipoDeNaturaleza { get; }

        ComposicionDeRecurso Composicion { get; set; }

        string Clave { get; set; }

        bool EsPorcentaje { get; }

        TipoUnidadMedida TipoUnidadMedidaPorcentaje { get; }

        decimal CostoUnitario { get; set; }

        decimal CostoUnitarioMn { get; set; }

        decimal CostoUnitarioMe { get; set; }
        decimal Rendimiento { get; }

        bool EstaExplotado { get; set; }
    }
}
