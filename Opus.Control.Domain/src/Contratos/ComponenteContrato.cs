/*
 * Abstract base for items belonging to a contract, holding the owning Contrato with a quantity, an
 * equipment-use status and IdOdoo. Unlike ComponenteAnticipo, its setters store values without
 * raising change notifications.
 */
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.PlaneacionDeEquipos;

namespace Opus.Control.Domain.Contratos
{
    public abstract class ComponenteContrato : Entity, IOdooObject
    {
        private decimal cantidad;
        private Contrato contrato;
        private EstatusUsoEquipo estatusUsoEquipo;
        private int idOdoo;

        protected ComponenteContrato(Contrato contrato)
        {
            this.Contrato = contrato;
        }

        /// <summary>
        /// Leaves Contrato null until it is assigned.
        /// </summary>
        protected ComponenteContrato()
        {
        }

        public virtual decimal Cantidad
        {
            get { return cantidad; }
            set
            {
                cantidad = value;
            }
        }

        public virtual Contrato Contrato
        {
            get { return contrato; }
            set { contrato = value; }
        }

        public virtual int PadreId
        {
            // Dereferences Contrato directly, so the contract must be set before the parent id is
            // read.
            get { return this.Contrato.Id; }
        }

        public virtual EstatusUsoEquipo EstatusUsoEquipo
        {
            get { return estatusUsoEquipo; }
            set { estatusUsoEquipo = value; }
        }

        public virtual int IdOdoo
        {
            get { return idOdoo; }
            set { idOdoo = value; }
        }
    }
}
