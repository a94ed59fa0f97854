/*
 * Represents one task line under a breakdown parent, holding quantities and a unit cost and
 * deriving pending quantities and amounts from them. The constructor takes the parent, the task
 * and the quantity. Because Cantidad has a protected setter, only this class or a subclass can
 * change it after construction. Each amount is a quantity times CostoContratado, and each pending
 * figure is a difference between two quantity fields, all recomputed on every read.
 */
using System;
using Opus.Control.Domain.Comunes;
using JalreRex.Domain;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Domain.Contratos
{
    public class ComponenteTarea : Entity, IComponente, IOdooObject
    {
        public ComponenteTarea() { }

        public ComponenteTarea(IDesglosable contrato, Tarea tarea, decimal cantidad)
        {
            EntidadPadre = contrato;
            Tarea = tarea;
            Cantidad = cantidad;
        }

        public virtual IDesglosable EntidadPadre { get; set; }
        /// <summary>
        /// Casts the parent, so reading this throws InvalidCastException when EntidadPadre holds
        /// any IDesglosable other than a Contrato.
        /// </summary>
        public virtual Contrato Contrato => (Contrato)EntidadPadre;

        public override string Descripcion { get; set; } = "";

        public override string Clave { get; set; } = "";
        /// <summary>
        /// Goes through the Contrato cast, so it needs a Contrato parent as well.
        /// </summary>
        public virtual int PadreId => Contrato.Id;
        public virtual int Posicion { get; set; } = 0;

        public virtual Tarea Tarea { get; set; }
        public virtual string Unidad => Tarea.Unidad;

        /// <summary>
        /// What is still to be contracted, e.g. Cantidad 10 with CantidadContratada 4 gives 6; the
        /// result is negative if more was contracted than planned.
        /// </summary>
        public virtual decimal CantidadPorContratar => Cantidad - CantidadContratada;
        public virtual decimal CantidadContratada { get; set; } = 0;
        public virtual decimal CantidadAditiva { get; set; } = 0;
        public virtual decimal CantidadDeductiva { get; set; } = 0;
        /// <summary>
        /// En el caso de los componentes de las ordenes de cambio la cantidad debe seleccionarse en positivo
        /// o en negativo segun el importe calculado del componente con los parametros automaticos desglosados en el contrato.
        /// </summary>
        public virtual decimal Cantidad { get; protected set; } = 0;
        public virtual decimal CostoContratado { get; set; } = 0;
        /// <summary>
        /// Stored rather than derived, and only settable by this class or subclasses, unlike
        /// ImporteActual, which is computed.
        /// </summary>
        public virtual decimal ImporteContratado { get; protected set; } = 0;
        /// <summary>
        /// For example, CantidadAditiva 2 at CostoContratado 150 gives 300; the deductive and
        /// current amounts follow the same product.
        /// </summary>
        public virtual decimal ImporteAditiva => CantidadAditiva * CostoContratado;
        public virtual decimal ImporteDeductiva => CantidadDeductiva * CostoContratado;
        public virtual decimal ImporteActual => CantidadContratada * CostoContratado;

        /// <summary>
        /// Returns true without using either argument or changing any state.
        /// </summary>
        public virtual bool RedistribuirCantidadContratada(decimal oldValue, decimal cantidad)
        {
            return true;
        }
        public virtual decimal TotalPerseguidos { get; set; }
        public virtual decimal TotalNoPerseguidos { get; set; }
        public virtual decimal PrecioTope { get; } = 0;
        /// <summary>
        /// new DateTime() is the minimum DateTime value, so both dates always report that same
        /// default day.
        /// </summary>
        public virtual DateTime FechaInicio => new DateTime().Date;
        public virtual DateTime FechaTermino => new DateTime().Date;
        public virtual void AgregaCantidadExtraordinaria(decimal cantidadExtra, decimal importeExtra)
        {
            return;
        }
        public virtual decimal DiferenciaConTope {  get; } = 0;
        public virtual void EstablecerPrecioTope(decimal precioTopei)
        {
            
        }

        public virtual string EdcDescripcion { get; } = "";
        public virtual decimal CantidadEstimada { get; set; } = 0;
        /// <summary>
        /// Contracted minus already estimated, e.g. 8 contracted with 3 estimated leaves 5; it goes
        /// negative if estimates exceed the contracted quantity.
        /// </summary>
        public virtual decimal CantidadPorEstimar => CantidadContratada - CantidadEstimada;
        public virtual int IdOdoo { get; set; }
    }
}
