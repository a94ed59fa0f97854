/*
 * Models a contract line for a resource used on a task. Its key and description are read from the
 * resource and its task key from the task. The constructor that takes arguments sets the resource,
 * task and quantity; the parameterless one leaves them unset, so they must be assigned before
 * those getters are read.
 */
using JalreRex.Domain;
using Opus.Control.Domain.Recursos;
using System;
using JalreRex.Commons;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Domain.Contratos
{
    public class ComponenteContratoInsumo : ComponenteContrato
    {
        public virtual Recurso Recurso { get; set; }
        public virtual Tarea Tarea { get; set; }

        /// <summary>
        /// Reads through to Recurso, so it throws while Recurso is null; values assigned here are
        /// discarded.
        /// </summary>
        public override string Clave
        {
            get => Recurso.Clave;
            set { }
         }

        public override string Descripcion
        {
            get => Recurso.Descripcion;
            set { }
        }

        public virtual string ClaveTarea
        {
            get => Tarea.Clave;
            set { }
        }

        public virtual string UnidadRecurso { get ; set ; }

        public virtual decimal CantidadTope { get; protected set; } //Sincronizada desde Odoo para el control de sobregiros.
        public virtual decimal Costo { get; set; }
        public virtual decimal TotalCosto { get; set; }

        public ComponenteContratoInsumo(Contrato contrato, Recurso recurso, Tarea tarea, decimal cantidad) : base(contrato)
        {
            Recurso = recurso;
            Tarea = tarea;
            Cantidad = cantidad;
        }

        public ComponenteContratoInsumo() : base()
        {
        }

        /// <summary>
        /// Multiplies quantity by unit cost; for example, 4 units at 12.5 give 50.
        /// </summary>
        private void CalculaTotal()
        {
            TotalCosto = Decimal.Multiply(Cantidad, Costo);
        }
    }
}
