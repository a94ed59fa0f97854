/*
 * Represents equipment priced within a contract, linked either to an EquipoEnObra or to a plain
 * Recurso depending on the constructor used. Clave and Descripcion are read from whichever link is
 * present. Prices, hour limits and planning costs are plain stored values, and a cost per hour is
 * derived from the total price and the planned hours.
 */
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Recursos;
using JalreRex.Commons.Rounding;
using JalreRex.Domain;
using Opus.Control.Domain.PlaneacionDeEquipos;

namespace Opus.Control.Domain.Contratos
{
    public class ComponenteContratoEquipo : ComponenteContrato, IOdooObject
    {
        private EquipoEnObra recurso;
        private Recurso recursoReal;
        private TipoControlEquipo tipoControlEquipo;

        public virtual EquipoEnObra Equipo
        {
            get { return recurso; }
            set { recurso = value; }
        }

        public virtual Recurso EquipoReal
        {
            get { return recursoReal; }
            set { recursoReal = value; }
        }

        public override string Clave
        {
            // Equipo takes priority and EquipoReal is used when it is null, so one of the two must
            // be set before reading; assigned keys are discarded because the value always comes
            // from the linked equipment.
            get { return this.Equipo == null ? EquipoReal.Clave : this.Equipo.Clave; }
            set { }
        }

        public override string Descripcion
        {
            // Same fallback as Clave, and assignments are likewise discarded.
            get { return this.Equipo == null ? EquipoReal.Descripcion : this.Equipo.Descripcion; }
            set { }
        }

        public ComponenteContratoEquipo(Contrato contrato, EquipoEnObra recurso)
            : base(contrato)
        {
            this.Equipo = recurso;
        }

        public ComponenteContratoEquipo(Contrato contrato, Recurso recurso)
            : base(contrato)
        {
            this.EquipoReal = recurso;
        }


        public ComponenteContratoEquipo()
        {

        }

        public virtual TipoControlEquipo TipoControlEquipo
        {
            get { return this.tipoControlEquipo; }
            set { this.tipoControlEquipo = value; }
        }

        public virtual decimal PrecioPorPeriodo
        {
            get; set;
        }

        public virtual decimal PrecioTotal
        {
            get; set;
        }

        public virtual int NumeroMaximoHorasPorPeriodo
        {
            get; set;
        }

        public virtual decimal HorasPlaneadas
        {
            get; set;
        }

        public virtual decimal CostoPlaneacion
        {
            get; set;
        }

        public virtual decimal CostoTotalPlaneacion
        {
            get; set;
        }

        public virtual decimal CostoPorHora
        {
            get
            {
                // No planned hours gives zero instead of dividing; otherwise, e.g., PrecioTotal
                // 12000 over 80 hours gives 150, with no rounding applied.
                if (this.HorasPlaneadas == decimal.Zero) return decimal.Zero;

                return this.PrecioTotal/this.HorasPlaneadas;
            }
        }
    }
}
