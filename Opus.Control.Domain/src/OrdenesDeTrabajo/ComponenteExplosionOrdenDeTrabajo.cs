/*
 * Represents one resource-explosion line of a work order. It pairs a Recurso with quantities and
 * totals for the whole line and for the part to requisition. The resource's key, description, unit
 * and planning cost are exposed as read-through properties that fall back to empty text or zero.
 */
namespace Opus.Control.Domain.OrdenesDeTrabajo
{
    using Comunes;
    using JalreRex.Domain;
    using Recursos;

    public class ComponenteExplosionOrdenDeTrabajo : Entity, IComponente
    {
        public virtual Recurso Recurso { get; set; }

        /// <summary>
        /// Reads Recurso.Clave and returns empty when no Recurso is set. The empty setter discards
        /// any assigned value, so the key always comes from Recurso. The description, unit and cost
        /// properties below work the same way.
        /// </summary>
        public virtual string ClaveRecurso
        {
            get
            {
                if (Recurso != null)
                {
                    return Recurso.Clave;
                }

                return string.Empty;
            }

            set { }
        }

        public virtual string DescripcionRecurso
        {
            get
            {
                if (Recurso != null)
                {
                    return Recurso.Descripcion;
                }

                return string.Empty;
            }

            set { }
        }

        public virtual string UnidadRecurso
        {
            get
            {
                // Both Recurso and its UnidadMedida must be present, so a resource with no unit
                // gives an empty string instead of throwing.
                if (Recurso != null && Recurso.UnidadMedida != null)
                {
                    return Recurso.UnidadMedida.Clave;
                }

                return string.Empty;
            }

            set { }
        }

        public virtual decimal CostoPlaneacionRecurso
        {
            get
            {
                if (Recurso != null)
                {
                    return Recurso.CostoPlaneacion;
                }

                return decimal.Zero;
            }

            set { }
        }

        public virtual decimal Cantidad { get; set; }

        public virtual decimal Total { get; set; }

        public virtual decimal CantidadARequisitar { get; set; }

        public virtual decimal TotalARequisitar { get; set; }

        public virtual IDesglosable EntidadPadre { get; set; }

        /// <summary>
        /// Reads EntidadPadre.Id directly, so EntidadPadre must be assigned first; if it is null,
        /// the getter throws NullReferenceException.
        /// </summary>
        public virtual int PadreId
        {
            get { return EntidadPadre.Id; }
        }
    }
}
