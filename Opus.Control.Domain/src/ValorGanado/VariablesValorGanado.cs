/*
 * Stores one set of indicator figures for a Tarea at a given Periodo and FechaCorte as an entity.
 * Every indicator is a plain settable decimal; nothing here computes them or checks that they
 * agree with one another.
 */
using JalreRex.Domain;
using System;
namespace Opus.Control.Domain.ValorGanado {
    public class VariablesValorGanado : Entity {
        #region Constructor

        public VariablesValorGanado() : base() {

        }
        /// <summary>
        /// Binds the record to its task; Periodo, FechaCorte and every indicator keep their default
        /// values until assigned.
        /// </summary>
        public VariablesValorGanado(Control.Domain.PlanDeEjecucion.Tarea tarea) : base() {
            Tarea = tarea;
        }
        #endregion Constructor

        #region Propiedades
        public Control.Domain.PlanDeEjecucion.Tarea Tarea { get; set; }
        public int Periodo { get; set; }
        public DateTime FechaCorte { get; set; }

        public decimal BAC { get; set; }

        public decimal PV { get; set; }

        public decimal EV { get; set; }

        public decimal AC { get; set; }

        public decimal SPI { get; set; }

        public decimal CPI { get; set; }

        public decimal CV { get; set; }

        public decimal SV { get; set; }

        public decimal EAC { get; set; }

        public decimal ETC { get; set; }

        public decimal VAC { get; set; }


        #endregion Propiedades
    }
}
