using System.Collections.Generic;

namespace Opus.BusinessDomain.ExplosionDeInsumos.Interfaces
{
    /// <summary>
    /// Representa un presupuesto que puede ser explosionable
    /// </summary>
    public interface IPresupuestoExplosionableBase<TDetalleExplosionablePresupuesto> : IPresupuestoExplosionableBase where TDetalleExplosionablePresupuesto : DetalleExplosionBase
    {
        /// <summary>
        /// A generic variant that exposes details of a specific type; the non-generic base carries
        /// only the amount totals.
        /// </summary>
        List<TDetalleExplosionablePresupuesto> DetallesExplosionables { get; }

        void OrdenaYFiltraDetallesExplosionables(HashSet<Recursos.TipoDeRecurso> tipos, bool ordenar);
    }

    /// <summary>
    /// Interfaz base para todas las variaciones de los Presupuesto
    /// </summary>
    public interface IPresupuestoExplosionableBase
    {
        /// <summary>
        /// ImporteExplosion is split into national and foreign currency by the Mn and Me members.
        /// </summary>
        decimal ImporteExplosion { get; set; }

        decimal ImporteExplosionMn { get; set; }

        decimal ImporteExplosionMe { get; set; }
    }
}
