/*
 * Describes a consumption line that ties a contract and a task to either a catalogue resource or
 * on-site equipment. It exposes derived keys, descriptions, unit and price taken from those links.
 * Their empty setters accept assignment but ignore the value, so the getters always recompute. The
 * status within the task is worked out from used versus cap quantities.
 */
using JalreRex.Domain;

using Opus.Control.Domain.Comunes;

using Opus.Control.Domain.Contratos;

using Opus.Control.Domain.Contratistas;

using Opus.Control.Domain.Recursos;

using Opus.Control.Domain.PlanDeEjecucion;


namespace Opus.Control.Domain.Consumos
{
    public class Consumo : EntidadDesglosable
    {
        public Consumo()
        {
            Composicion = Composicion.Compuesto;
        }

        /// <summary>
        /// A null contract or task yields an empty key rather than null.
        /// </summary>
        public virtual string ClaveContrato
        {
            get { return (Contrato == null) ? string.Empty : Contrato.Clave; }
            set { }
        }

        public virtual string ClaveTarea
        {
            get { return (Tarea == null) ? string.Empty : Tarea.Clave; }
            set { }
        }

        public virtual string ClaveRecurso
        {
            // The resource takes precedence over the equipment when both are set, and the result
            // is an empty string when neither is set.
            get
            {
                if (Recurso != null) return Recurso.Clave;
                if (EquipoEnObra != null) return EquipoEnObra.Clave;
                else return string.Empty;
            }
            set { }
        }

        public virtual string DescripcionRecurso
        {
            get
            {
                if (Recurso != null) return Recurso.Descripcion;
                if (EquipoEnObra != null) return EquipoEnObra.Descripcion;
                else return string.Empty;
            }
            set { }
        }

        public virtual string UnidadRecurso
        {
            get
            {
                // A resource lacking a unit falls through to the equipment check. With equipment
                // present the unit is "Hora", otherwise it is empty.
                if (Recurso?.UnidadMedida != null)
                    return Recurso.UnidadMedida.Clave;
                return EquipoEnObra == null ? string.Empty : "Hora";
            }
            set { }
        }

        public virtual string ClaveProveedor
        {
            get { return (Contrato?.Contratista == null) ? string.Empty : Contrato.Contratista.Clave; }
            set { }
        }

        public virtual string RazonSocialProveedor
        {
            get { return (Contrato?.Contratista == null) ? string.Empty : Contrato.Contratista.RazonSocial; }
            set { }
        }

        public virtual decimal Precio
        {
            get
            {
                if (Recurso != null)
                {
                    // Subcontracted services and activities are priced at the contracted cost, and
                    // any other resource type at the hourly cost.
                    if (Recurso.TipoRecurso == TipoRecurso.ServicioSubContratado || Recurso.TipoRecurso == TipoRecurso.ActividadSubContratada) 
                        return CostoContratado;
                    return CostoPorHora;
                }

                // Without a resource, the equipment supplies its hourly price, and with neither
                // the contracted cost is used. CantidadesDeConsumo multiplies this price by its
                // quantity.
                return EquipoEnObra?.PrecioPorHora ?? CostoContratado;
            }
            set { }
        }

        public virtual Contrato Contrato { get; set; }

        public virtual Tarea Tarea { get; set; } 

        public virtual Recurso Recurso { get; set; } 

        public virtual EquipoEnObra EquipoEnObra { get; set; }

        public virtual decimal CantidadContratada { get; set; }

        public virtual decimal CantidadUtilizada { get; set; }

        public virtual decimal CantidadTope { get; set; }

        public virtual decimal Remanente { get; set; }

        public virtual decimal CostoContratado { get; set; }

        public virtual decimal ImporteContratado { get; set; }

        public virtual decimal ImporteUtilizado { get; set; }

        public virtual Contratista Proveedor { get; set; }

        public virtual EstatusConsumo EstatusConsumo { get; set; }

        public virtual decimal CostoPorHora { get; set; }
        public virtual EstatusConsumoEnTarea EstatusConsumoEnTarea
        {
            get
            {
                // The order of checks matters: zero usage is reported first, even for a cancelled
                // line, and reaching the cap counts as consumed even when cancelled. Used 0 gives
                // SinConsumos, used 10 against a cap of 10 gives Consumido, and used 4 against 10
                // gives Cancelado or ParcialmenteConsumido.
                if (CantidadUtilizada == decimal.Zero) return EstatusConsumoEnTarea.SinConsumos;
                if (CantidadUtilizada >= CantidadTope) return EstatusConsumoEnTarea.Consumido;
                return EstatusConsumo == EstatusConsumo.Cancelado ? EstatusConsumoEnTarea.Cancelado : EstatusConsumoEnTarea.ParcialmenteConsumido;
            }
        }
    }
}
