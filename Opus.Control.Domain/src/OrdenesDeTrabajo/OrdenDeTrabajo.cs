/*
 * Models a work order as a composite breakdown entity tied to a Contratista, a Contrato and an
 * OrdenDeCambio. It records start, end and current dates, a requisition total, a state, a type and
 * a flag for whether an estimate was generated. Display properties take keys and descriptions from
 * the related contractor and contract, and fall back to empty strings when those are null.
 */
namespace Opus.Control.Domain.OrdenesDeTrabajo
{
    using System;
    using Comunes;
    using Contratistas;
    using Contratos;
    using JalreRex.Domain;

    public class OrdenDeTrabajo : EntidadDesglosable
    {
        /// <summary>
        /// New orders start as Composicion.Compuesto so they can hold child components, and
        /// Requisitar starts as true.
        /// </summary>
        public OrdenDeTrabajo()
        {
            Composicion = Composicion.Compuesto;
            Requisitar = true;
        }

        public virtual Contratista Contratista { get; set; }

        public virtual Contrato Contrato { get; set; }

        public virtual OrdenDeCambio OrdenDeCambio { get; set; }

        public virtual DateTime FechaInicio { get; set; }

        public virtual DateTime FechaFin { get; set; }

        public virtual DateTime FechaActual { get; set; }

        public virtual decimal TotalRequisicion { get; set; }

        public virtual bool Requisitar { get; set; }

        public virtual EstadoOrdenDeTrabajo Estado { get; set; }

        public virtual TipoOrdenDeTrabajo TipoOrdenDeTrabajo { get; set; }

        public virtual bool GeneroEstimacion { get; set; }

        public virtual string NombreContratista
        {
            get
            {
                if (Contratista != null)
                {
                    // The cast makes this read the Clave member as declared on Entity, so the
                    // contractor's key is what gets shown as its name.
                    return ((Entity)Contratista).Clave;
                }

                return string.Empty;
            }
        }

        public virtual string ClaveContrato
        {
            get
            {
                if (Contrato != null)
                {
                    return Contrato.Clave;
                }

                return string.Empty;
            }
        }

        public virtual string DescripcionContrato
        {
            get
            {
                if (Contrato != null)
                {
                    return Contrato.Descripcion;
                }

                return string.Empty;
            }
        }
    }
}
